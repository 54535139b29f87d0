using UnityEngine;

/// <summary>
/// A collider the overlie puts over a source object so it takes the source's clicks, presses and
/// drags (see ProxyColliderActions); kept by the overlie under the source's instance id.
/// </summary>
public class OverlieProxyCollider : MonoBehaviour
{
}
