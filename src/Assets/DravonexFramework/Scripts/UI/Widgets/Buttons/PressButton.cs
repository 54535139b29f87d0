/*
 * Fires a serialized UnityEvent once when a press begins, then again every frame while the press
 * lasts, which gives hold-to-repeat behaviour. The private pressed flag links the three handlers:
 * a press sets it, and a release or OnDisable clears it, so Update only repeats between those
 * points.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Assets.DravonexFramework.Scripts.UI.Widgets.Buttons
{
    class PressButton : MonoBehaviour
    {
        private bool pressed;

        /// <summary>
        /// FormerlySerializedAs lets scenes and prefabs saved with the field name onPress still
        /// load their listeners into m_OnPress.
        /// </summary>
        [FormerlySerializedAs("onPress")]
        [SerializeField]
        private UnityEvent m_OnPress = new UnityEvent();

        public UnityEvent onPress
        {
            get { return this.m_OnPress; }
            set { this.m_OnPress = value; }
        }

        protected virtual void OnPress(bool isDown)
        {
            if (isDown)
            {
                if (!enabled || !gameObject.activeInHierarchy)
                {
                    return;
                }

                m_OnPress.Invoke();
                // The state is read again after Invoke, so a listener that disables or deactivates
                // this object stops the repeating before Update ever fires.
                pressed = enabled && gameObject.activeInHierarchy;
            }
            else
            {
                pressed = false;
            }
        }

        private void OnDisable()
        {
            // Repeating ends when disabled or deactivated; a new press is needed after
            // re-enabling.
            pressed = false;
        }

        private void Update()
        {
            if (pressed)
            {
                m_OnPress.Invoke();
            }
        }
    }
}
