/*
 * Billing settings adding two flags: restore purchases when products load, and support manual
 * restore.
 */
using Assets.DravonexFramework.Scripts.Core.Billing;

namespace Assets.Extensions.Dravonex.UnityBilling
{
    public interface IUnityBillingSettings : IBillingSettings
    {
        bool RestorePurchasesOnLoadProducts { get; }

        bool ManuallyRestorePurchasesSupport { get; }
    }
}
