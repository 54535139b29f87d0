/// <summary>
/// UI interaction event types; CLICK is the only member.
/// </summary>
public enum InteractiveUIActionEventType
{
    CLICK
}
