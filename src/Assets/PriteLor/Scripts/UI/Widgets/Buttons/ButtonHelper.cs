/*
 * Turns a UI widget into a clickable or pressable button by making sure it has a collider and a
 * ClickButton or PressButton component, then attaches the given action to that component's event.
 * Both methods follow the same steps, and a null widget throws.
 */
using System;
using UnityEngine;
using Assets.DravonexFramework.Scripts.UI.Widgets.Buttons;

namespace Assets.PriteLor.Scripts.UI.Widgets.Buttons
{
    class ButtonHelper
    {
        public static void InitButton(UIWidget button, UnityEngine.Events.UnityAction action)
        {
            if (button == null)
            {
                throw new Exception();
            }

            // A new BoxCollider is sized to the widget and then set to resize automatically, so it
            // keeps matching the widget; a collider that already exists is left as it is.
            if (button.GetComponent<Collider>() == null)
            {
                button.gameObject.AddComponent<BoxCollider>();
                button.ResizeCollider();
                button.autoResizeBoxCollider = true;
            }

            ClickButton clickButton;

            // An existing ClickButton is reused, so a widget never gets a second one.
            if ((clickButton = button.GetComponent<ClickButton>()) == null)
            {
                clickButton = button.gameObject.AddComponent<ClickButton>();
            }

            // AddListener appends, so calling InitButton twice on the same widget runs both
            // actions on each click.
            clickButton.onClick.AddListener(action);
        }

        public static void InitPresser(UIWidget button, UnityEngine.Events.UnityAction action)
        {
            if (button == null)
            {
                throw new Exception();
            }

            if (button.GetComponent<Collider>() == null)
            {
                button.gameObject.AddComponent<BoxCollider>();
                button.ResizeCollider();
                button.autoResizeBoxCollider = true;
            }

            PressButton pressButton;

            if ((pressButton = button.GetComponent<PressButton>()) == null)
            {
                pressButton = button.gameObject.AddComponent<PressButton>();
            }

            pressButton.onPress.AddListener(action);
        }
    }
}
