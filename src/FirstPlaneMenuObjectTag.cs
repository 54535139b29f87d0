using UnityEngine;

/// <summary>
/// Tags a menu object of the first plane, shown before and hidden after the background UI.
/// </summary>
public class FirstPlaneMenuObjectTag : MonoBehaviour
{
}
