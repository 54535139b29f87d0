// Stands in for NGUI's UICamera (NGUI is an Asset Store package that is not here). Nothing is
// raycast: the host names the object a touch lands on with Press, Drag, Release or Click, and
// OnPress, OnDrag and OnClick reach that object through SendMessage, with currentTouch set while
// they run.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>
    /// Whether releasing a touch sends OnClick: never, always, or only if it moved less than the
    /// drag threshold.
    /// </summary>
    public enum ClickNotification
    {
        None,
        Always,
        BasedOnDelta,
    }

    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject pressed;
        public ClickNotification clickNotification = ClickNotification.BasedOnDelta;
    }

    /// <summary>
    /// Total movement in pixels beyond which a BasedOnDelta touch no longer clicks.
    /// </summary>
    public static float touchDragThreshold = 40f;

    /// <summary>
    /// The touch whose event is being sent; null outside an event.
    /// </summary>
    public static MouseOrTouch currentTouch;

    private static MouseOrTouch activeTouch;

    public static void Press(GameObject target)
    {
        Press(target, Vector2.zero);
    }

    /// <summary>
    /// Starts a touch on target at the screen position pos and sends it OnPress(true). A receiver
    /// may change currentTouch.clickNotification.
    /// </summary>
    public static void Press(GameObject target, Vector2 pos)
    {
        activeTouch = new MouseOrTouch();
        activeTouch.pos = pos;
        activeTouch.pressed = target;
        Notify(target, "OnPress", true);
    }

    /// <summary>
    /// Moves the touch started by Press by delta and sends OnDrag(delta) to the pressed object.
    /// </summary>
    public static void Drag(Vector2 delta)
    {
        if (activeTouch == null) return;

        activeTouch.delta = delta;
        activeTouch.pos += delta;
        activeTouch.totalDelta += delta;
        if (activeTouch.clickNotification == ClickNotification.BasedOnDelta
            && activeTouch.totalDelta.sqrMagnitude > touchDragThreshold * touchDragThreshold)
        {
            activeTouch.clickNotification = ClickNotification.None;
        }
        Notify(activeTouch.pressed, "OnDrag", delta);
    }

    /// <summary>
    /// Ends the touch: sends OnPress(false) to the pressed object, then OnClick unless the
    /// touch's clickNotification rules it out.
    /// </summary>
    public static void Release()
    {
        if (activeTouch == null) return;

        MouseOrTouch touch = activeTouch;
        touch.delta = Vector2.zero;
        Notify(touch.pressed, "OnPress", false);
        if (touch.clickNotification != ClickNotification.None)
        {
            Notify(touch.pressed, "OnClick", null);
        }
        activeTouch = null;
    }

    /// <summary>
    /// Press and Release on target with no movement in between.
    /// </summary>
    public static void Click(GameObject target)
    {
        Press(target);
        Release();
    }

    /// <summary>
    /// Only active objects receive events.
    /// </summary>
    private static void Notify(GameObject target, string message, object arg)
    {
        if (!NGUITools.GetActive(target)) return;

        currentTouch = activeTouch;
        try
        {
            if (arg == null) target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
            else target.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }
        finally
        {
            currentTouch = null;
        }
    }
}
