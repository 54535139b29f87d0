/// <summary>
/// External scene lifecycle events: open, close, and UI interaction start and end.
/// </summary>
public enum ExternalSceneLifeCycleEventType
{
    BEFORE_OPEN, AFTER_OPEN, BEFORE_CLOSE, AFTER_CLOSE, ON_UI_INTERACT_STARTED, ON_UI_INTERACT_END
}
