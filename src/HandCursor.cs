using UnityEngine;

/// <summary>
/// The tutorial hand pointer an overlie controller hands out through
/// IOverlieController.GetOrthoGraphicHandCursor and GetPerspectiveHandCursor.
/// </summary>
public class HandCursor : MonoBehaviour
{
}
