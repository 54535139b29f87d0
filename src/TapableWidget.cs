using UnityEngine;

/// <summary>
/// Press feedback for a tappable object: it shrinks a little while pressed and gets its scale
/// back on release.
/// </summary>
public class TapableWidget : MonoBehaviour
{
    public float PressedScale = 0.9f;

    private Vector3 releasedScale;
    private bool pressed;

    private void OnPress(bool isPressed)
    {
        if (isPressed == pressed)
        {
            return;
        }

        pressed = isPressed;
        if (isPressed)
        {
            releasedScale = transform.localScale;
            transform.localScale = releasedScale * PressedScale;
        }
        else
        {
            transform.localScale = releasedScale;
        }
    }
}
