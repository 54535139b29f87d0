/*
 * Implements the framework's billing provider on Unity IAP and also serves as its store listener,
 * so Unity calls back into the same instance. LoadProducts registers each product definition by
 * its store-specific id and waits until OnInitialized or OnInitializeFailed clears the loading
 * flag and passes the stored callback the products or null. After the store starts,
 * storeController and storeExtensions serve buying, restoring and product lookups. ProcessPurchase
 * maps a store id back to a definition and raises OnOwnProduct with the framework id.
 */
using System;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using UnityEngine.Purchasing;

namespace Assets.Extensions.Dravonex.UnityBilling
{
    /// <summary>
    /// Billing through Unity's in-app purchasing. The store is started by the first LoadProducts;
    /// products are asked for by their store-specific ids and reported by their own ids. Only a
    /// purchase the store processes, or brings back on a restore, makes a product owned.
    /// </summary>
    public class UnityBillingProvider : IBillingProvider, IStoreListener
    {
        private readonly IUnityBillingSettings settings;

        /// <summary>
        /// Both stay null until OnInitialized and are not cleared after that; getProducts is only
        /// called once storeController is set.
        /// </summary>
        private IStoreController storeController;
        private IExtensionProvider storeExtensions;
        /// <summary>
        /// Holds one callback: a LoadProducts call made while the store is starting replaces the
        /// earlier one, and respond clears it after one use.
        /// </summary>
        private Action<ICollection<BillingProduct>> loadCallback;
        /// <summary>
        /// True from Initialize until either initialization callback runs; it stops a second
        /// Initialize and is the waiter's condition.
        /// </summary>
        private bool loading;

        public UnityBillingProvider(IUnityBillingSettings settings)
        {
            this.settings = settings;
        }

        public IBillingSettings Settings
        {
            get { return settings; }
        }

        public bool ManuallyRestorePurchasesSupport
        {
            get { return settings.ManuallyRestorePurchasesSupport; }
        }

        public event Action<string> OnOwnProduct;

        /// <summary>
        /// Once the store has started, the products are given at once and no operation is
        /// returned. A failed start gives null, and the next call starts the store again.
        /// </summary>
        public ISyncOperation LoadProducts(Action<ICollection<BillingProduct>> callback)
        {
            if (storeController != null)
            {
                callback(getProducts());
                return null;
            }

            loadCallback = callback;

            // A call made during a start only swaps the callback and waits on the same start.
            if (!loading)
            {
                loading = true;

                ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
                foreach (BillingProductDefinition definition in settings.ProductDefinitions.Values)
                {
                    // Products are registered by store-specific id; for example, a definition with
                    // ConsumptionType Subscription is added as ProductType.Subscription.
                    builder.AddProduct(definition.StoreSpecificId, getProductType(definition.ConsumptionType));
                }
                UnityPurchasing.Initialize(this, builder);
            }

            // The waiter finishes once loading is false, whether the start succeeded or failed;
            // the products reach the caller only through the callback.
            return new SimpleConditionWaiter(() => !loading).PlayAndReturnSelf();
        }

        public void RestorePurchases()
        {
            if (storeExtensions == null)
            {
                DebugController.LogWarning("UnityBillingProvider.RestorePurchases() - canceled - store is not initialized");
                return;
            }

            // Uses the Google Play restore; restored purchases arrive through ProcessPurchase, and
            // the result given here is only logged.
            storeExtensions.GetExtension<IGooglePlayStoreExtensions>().RestoreTransactions(result =>
            {
                DebugController.Log(string.Format("UnityBillingProvider.RestorePurchases() - complite : result = {0}", result));
            });
        }

        public void BuyProduct(BillingProduct product)
        {
            // Before the store has started, or for an id the store doesn't list, the purchase is
            // dropped with a warning and no callback.
            Product storeProduct = storeController != null ? storeController.products.WithID(product.Definition.StoreSpecificId) : null;
            if (storeProduct == null)
            {
                DebugController.LogWarning(string.Format("UnityBillingProvider.BuyProduct(id = {0}) - canceled - product is not in the store", product.Definition.Id));
                return;
            }

            // The outcome comes back later through ProcessPurchase or OnPurchaseFailed.
            storeController.InitiatePurchase(storeProduct);
        }

        #region IStoreListener

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            DebugController.Log("UnityBillingProvider.OnInitialized()");

            storeController = controller;
            storeExtensions = extensions;
            // Loading is cleared before respond, so both the waiter and any LoadProducts call made
            // from inside the callback see the store as started.
            loading = false;
            respond(getProducts());

            // Products owned on another install come back only through a restore.
            if (settings.RestorePurchasesOnLoadProducts)
            {
                RestorePurchases();
            }
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            DebugController.LogWarning(string.Format("UnityBillingProvider.OnInitializeFailed(error = {0})", error));

            // Clearing loading ends the waiter, and respond passes null, so callers must treat a
            // null collection as a failed load.
            loading = false;
            respond(null);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            BillingProductDefinition definition = findDefinition(e.purchasedProduct.definition.id);

            DebugController.Log(string.Format("UnityBillingProvider.ProcessPurchase(storeId = {0}) - known = {1}", e.purchasedProduct.definition.id, definition != null));

            // A store id with no matching definition still returns Complete, but it raises
            // nothing.
            if (definition != null && OnOwnProduct != null)
            {
                OnOwnProduct(definition.Id);
            }

            // Complete is returned for every purchase, so the store treats each one as finished
            // once this method returns.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            DebugController.Log(string.Format("UnityBillingProvider.OnPurchaseFailed(storeId = {0}, reason = {1})", product.definition.id, reason));
        }

        #endregion

        private void respond(ICollection<BillingProduct> products)
        {
            // The callback is taken and cleared before it runs, so each stored callback runs at
            // most once, even if it starts another LoadProducts.
            Action<ICollection<BillingProduct>> callback = loadCallback;
            loadCallback = null;
            if (callback != null)
            {
                callback(products);
            }
        }

        /// <summary>
        /// Products the store doesn't list are left out. A store that gives no localized price
        /// leaves a product with the settings' default metadata.
        /// </summary>
        private ICollection<BillingProduct> getProducts()
        {
            List<BillingProduct> products = new List<BillingProduct>();
            foreach (BillingProductDefinition definition in settings.ProductDefinitions.Values)
            {
                Product storeProduct = storeController.products.WithID(definition.StoreSpecificId);
                if (storeProduct == null)
                {
                    continue;
                }

                ProductMetadata metadata = storeProduct.metadata;
                if (metadata == null || string.IsNullOrEmpty(metadata.localizedPriceString))
                {
                    // For example, when the store gives an empty price string for an id, the
                    // product gets DefaultProductMetadatas[id] if that entry exists and null
                    // metadata if it doesn't.
                    products.Add(new BillingProduct(definition, settings.DefaultProductMetadatas.ContainsKey(definition.Id) ? settings.DefaultProductMetadatas[definition.Id] : null));
                }
                else
                {
                    products.Add(new BillingProduct(definition, new BillingProductMetadata(metadata.localizedTitle, metadata.localizedDescription, metadata.isoCurrencyCode, metadata.localizedPrice, metadata.localizedPriceString)));
                }
            }
            return products;
        }

        private BillingProductDefinition findDefinition(string storeSpecificId)
        {
            foreach (BillingProductDefinition definition in settings.ProductDefinitions.Values)
            {
                // A linear search by store-specific id; with duplicate ids, the first definition
                // in the dictionary's enumeration order wins.
                if (definition.StoreSpecificId == storeSpecificId)
                {
                    return definition;
                }
            }
            return null;
        }

        private static ProductType getProductType(ConsumptionType consumptionType)
        {
            switch (consumptionType)
            {
                case ConsumptionType.Consumable:
                    return ProductType.Consumable;

                case ConsumptionType.Subscription:
                    return ProductType.Subscription;
            }

            // Every other consumption type maps to NonConsumable.
            return ProductType.NonConsumable;
        }
    }
}
