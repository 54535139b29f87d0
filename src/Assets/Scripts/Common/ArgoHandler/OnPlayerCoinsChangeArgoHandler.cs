/*
 * Fires the inherited listeners on every global ResourceUpdateEvent, ignoring the event's
 * contents.
 */
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.EventsModels;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.Scripts.Scenes.MainScene.UI;

namespace Assets.Scripts.Common.ArgoHandler
{
    public class OnPlayerCoinsChangeArgoHandler : AbstractArgoHandler
    {
        private void Awake()
        {
            // AWAKE_DESTROY ties the global listener to this object's lifetime, so the listener is
            // set up at Awake and dropped when the object is destroyed.
            gameObject.LoadSubscriptionModel(
                SubscriptionModel.AWAKE_DESTROY,
                new GlobalGameEventListener<ResourceUpdateEvent>(onResourceUpdateEvent));
        }

        private void onResourceUpdateEvent(ResourceUpdateEvent e)
        {
            invoke();
        }
    }
}
