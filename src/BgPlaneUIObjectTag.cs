using UnityEngine;

/// <summary>
/// Tags a UI object of the background plane, shown after and hidden before the first-plane menu.
/// </summary>
public class BgPlaneUIObjectTag : MonoBehaviour
{
}
