/*
 * Subscription lifetime modes: the enable/disable pair or the awake/destroy pair.
 */
namespace Assets.DravonexFramework.Scripts.Core.Events.EventsModels
{
    public enum SubscriptionModel
    {
        ENABLE_DISABLE, AWAKE_DESTROY
    }
}
