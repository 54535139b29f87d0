/*
 * Base for components that relay some event to a serialized list of Inspector-assigned callbacks;
 * subclasses subscribe to their own source and call invoke to fire them all.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Assets.Scripts.Common.ArgoHandler
{
    public abstract class AbstractArgoHandler : MonoBehaviour
    {
        /// <summary>
        /// Keeps listeners saved under the old field name loading into this field.
        /// </summary>
        [FormerlySerializedAs("onClick")]
        [SerializeField]
        private Button.ButtonClickedEvent listeners = new Button.ButtonClickedEvent();

        public Button.ButtonClickedEvent Listeners
        {
            get { return listeners; }
            set { listeners = value; }
        }

        protected void invoke()
        {
            Listeners.Invoke();
        }
    }
}
