// Stands in for NGUI's UIRect (NGUI is an Asset Store package that is not here): the base of
// widgets and panels, holding their alpha and giving their corners. Anchoring is not done.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public enum AnchorUpdate
    {
        OnEnable,
        OnUpdate,
        OnStart,
    }

    public abstract float alpha { get; set; }

    /// <summary>
    /// Bottom-left, top-left, top-right and bottom-right, in the object's local space.
    /// </summary>
    public abstract Vector3[] localCorners { get; }
}
