/*
 * When clicked, the button raises a global PopupInfoEvent that carries the popup type set through
 * SetPopupType.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using UnityEngine;

public class PopupInfoButton : MonoBehaviour
{
    private string popupType;
    void OnClick()
    {
        GlobalEventManager.Instance.Raise(new PopupInfoEvent(popupType));
    }

    public void SetPopupType(string popupType)
    {
        this.popupType = popupType;
    }

    public string GetPopupType()
    {
        return popupType;
    }
}
