/*
 * When a press starts on this object, copies the inspector-chosen ClickNotification onto
 * UICamera's current touch; a release leaves it unchanged.
 */
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.UI.Widgets.Buttons
{
    public class CustomClickNotification : MonoBehaviour
    {
        public UICamera.ClickNotification ClickNotification;

        protected virtual void OnPress(bool isPressed)
        {
            if (isPressed)
            {
                UICamera.currentTouch.clickNotification = ClickNotification;
            }
        }
    }
}
