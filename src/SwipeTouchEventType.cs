/// <summary>
/// Swipe phases: start, progress and end.
/// </summary>
public enum SwipeTouchEventType
{
    START, PROGRESS, END
}
