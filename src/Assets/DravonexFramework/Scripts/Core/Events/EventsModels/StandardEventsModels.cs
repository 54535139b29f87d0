using Assets.DravonexFramework.Scripts.Core.Events.Core;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Events.EventsModels
{
    /// <summary>
    /// Ties listeners to the life of a GameObject. With AWAKE_DESTROY they start at once (callers
    /// do this in Awake) and stop when the object is destroyed; with ENABLE_DISABLE they listen
    /// while the object is enabled, starting at once if it already is.
    /// </summary>
    public static class StandardEventsModels
    {
        public static void LoadSubscriptionModel(this GameObject gameObject, SubscriptionModel subscriptionModel, params IGameEventListener[] listeners)
        {
            gameObject.AddComponent<SubscriptionModelBehaviour>().Init(subscriptionModel, listeners);
        }
    }
}
