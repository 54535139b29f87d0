/*
 * Day award widget state: locked, taken or available, with Undefined at zero.
 */
namespace Assets.Scripts.CommonUI.Widgets
{
    public enum DayAwardWidgetState
    {
        Undefined = 0,
        Locked = 1, 
        Taken = 2,
        Available = 3,
    }
}
