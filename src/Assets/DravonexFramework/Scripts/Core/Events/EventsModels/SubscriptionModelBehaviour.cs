using Assets.DravonexFramework.Scripts.Core.Events.Core;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Events.EventsModels
{
    /// <summary>
    /// The component StandardEventsModels adds to carry a subscription model: it starts and stops
    /// its listeners on the object's enable, disable and destroy.
    /// </summary>
    public class SubscriptionModelBehaviour : MonoBehaviour
    {
        private SubscriptionModel subscriptionModel;
        private IGameEventListener[] listeners;
        private bool listening;

        /// <summary>
        /// Called right after the component is added; its first OnEnable has already run by then
        /// with no listeners, so an enabled object starts them here.
        /// </summary>
        public void Init(SubscriptionModel subscriptionModel, IGameEventListener[] listeners)
        {
            this.subscriptionModel = subscriptionModel;
            this.listeners = listeners;

            if (subscriptionModel == SubscriptionModel.AWAKE_DESTROY || (enabled && gameObject.activeInHierarchy))
            {
                startListening();
            }
        }

        private void OnEnable()
        {
            if (this.subscriptionModel == SubscriptionModel.ENABLE_DISABLE)
            {
                startListening();
            }
        }

        private void OnDisable()
        {
            if (this.subscriptionModel == SubscriptionModel.ENABLE_DISABLE)
            {
                stopListening();
            }
        }

        private void OnDestroy()
        {
            stopListening();
        }

        private void startListening()
        {
            if (this.listeners == null || this.listening)
            {
                return;
            }

            this.listening = true;
            foreach (IGameEventListener listener in this.listeners)
            {
                listener.StartListening();
            }
        }

        private void stopListening()
        {
            if (this.listeners == null || !this.listening)
            {
                return;
            }

            this.listening = false;
            foreach (IGameEventListener listener in this.listeners)
            {
                listener.StopListening();
            }
        }
    }
}
