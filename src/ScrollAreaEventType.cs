/// <summary>
/// Scroll area events: start, progress and end.
/// </summary>
public enum ScrollAreaEventType
{
    START,
    PROGRESS,
    END
}
