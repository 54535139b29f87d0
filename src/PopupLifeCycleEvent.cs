/*
 * An immutable global event pairing a popup type string with a lifecycle phase; both are fixed at
 * construction and read back through the two getters, so a handler cannot alter them.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

/// <summary>
/// Raised by PopupManager when a popup reaches a phase.
/// </summary>
public class PopupLifeCycleEvent : GlobalGameEvent
{
    private readonly string popupType;
    private readonly PopupLifeCycleEventType eventType;

    public PopupLifeCycleEvent(string popupType, PopupLifeCycleEventType eventType)
    {
        this.popupType = popupType;
        this.eventType = eventType;
    }

    public string GetPopupType()
    {
        return this.popupType;
    }

    public PopupLifeCycleEventType GetEventType()
    {
        return this.eventType;
    }
}
