/*
 * Keeps this object placed on a tracked transform plus a local offset, updating at the time chosen
 * by updateAnchors: once on start, on each enable, or every frame.
 */
using UnityEngine;

public class ObjectPositionAnchor : MonoBehaviour
{
	public Transform TrackingTransform;
	public Vector3 LocalOffset;

	public UIRect.AnchorUpdate updateAnchors = UIRect.AnchorUpdate.OnUpdate;

	private void Start ()
	{
		if (updateAnchors == UIRect.AnchorUpdate.OnStart)
		{
			updatePosition();
		}
	}

	void OnEnable ()
	{
		if (updateAnchors == UIRect.AnchorUpdate.OnEnable)
		{
			updatePosition();
		}
	}

	/// <summary>
	/// Runs in LateUpdate, so it reads the tracked transform after the Update calls of that frame.
	/// </summary>
	private void LateUpdate ()
	{
		if (updateAnchors == UIRect.AnchorUpdate.OnUpdate)
		{
			updatePosition();
		}
	}

	private void updatePosition()
	{
		// The world position is copied first; the offset is then added in the parent's local
		// space, not in world space.
		transform.position = TrackingTransform.position;
		transform.localPosition += LocalOffset;
	}
}
