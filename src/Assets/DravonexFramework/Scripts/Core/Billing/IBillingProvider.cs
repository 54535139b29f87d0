/*
 * Billing back end that exposes its settings and whether purchases can be restored by hand. It
 * loads products through a callback and an operation handle, buys or restores purchases, and
 * raises a string-carrying event when a product is owned.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using System;
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.Billing
{
    public interface IBillingProvider
    {
        IBillingSettings Settings { get; }
        bool ManuallyRestorePurchasesSupport { get; }

        event Action<String> OnOwnProduct;

        ISyncOperation LoadProducts(Action<ICollection<BillingProduct>> callback);
        void RestorePurchases();
        void BuyProduct(BillingProduct product);
    }
}
