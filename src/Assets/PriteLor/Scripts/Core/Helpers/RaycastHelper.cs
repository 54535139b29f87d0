/*
 * Casts a ray from the current UICamera touch position through the given camera and returns the
 * first hit, in RaycastAll's order, whose collider's GameObject carries a T, else null.
 */
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class RaycastHelper
	{
		public static T GetRaycastTarget<T>(Camera targetCamera) where T : MonoBehaviour
		{
			var worldRay = targetCamera.ScreenPointToRay(UICamera.currentTouch.pos);
			var raycastHits = Physics.RaycastAll(worldRay, Mathf.Infinity);
			foreach (var raycastHit in raycastHits)
			{
				var raycastTarget = raycastHit.collider.transform.gameObject.GetComponent<T>();
				if (raycastTarget != null) return raycastTarget;
			}
			return default(T);
		}
	}
}
