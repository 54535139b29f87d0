using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

/// <summary>
/// Raised by PopupInfoButton with the popup type it was given.
/// </summary>
public class PopupInfoEvent : GlobalGameEvent
{
    private readonly string popupType;

    public PopupInfoEvent(string popupType)
    {
        this.popupType = popupType;
    }

    public string GetPopupType()
    {
        return this.popupType;
    }
}
