/*
 * How a purchase is used up: consumable, non-consumable or subscription.
 */
namespace Assets.DravonexFramework.Scripts.Core.Billing.Items
{
    public enum ConsumptionType
    {
        Consumable, NonConsumable, Subscription
    }
}
