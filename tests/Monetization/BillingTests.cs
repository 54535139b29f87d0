/*
 * Tests buying the no-ads product through the store stub. Each test restarts the engine host and
 * resets the store. It collects every log line and every product the billing manager reports as
 * owned. buy waits for the manager to be idle before and after the call. A declined purchase
 * leaves ads on. A paid one grants the product once, turns ads off, logs a business event and
 * survives a restart on the same data folder.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Billing;
using UnityEngine;
using Xunit;
using Store = UnityEngine.Purchasing.StoreHost;

namespace Game.Tests.Monetization
{
    /// <summary>
    /// The billing manager and the store live for the whole run, as in the game.
    /// </summary>
    public class BillingTests : IDisposable
    {
        /// <summary>
        /// All log lines, searched for the store's purchase result and the business event.
        /// </summary>
        private readonly List<string> log = new List<string>();
        private readonly List<BillingProduct> owned = new List<BillingProduct>();

        public BillingTests()
        {
            AdsTests.Start();
            Store.Reset();
            Application.logMessageReceived += onLog;
            CreepBillingManager.Instance.OnOwnProduct += onOwnProduct;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= onLog;
            CreepBillingManager.Instance.OnOwnProduct -= onOwnProduct;
            // The store is reset on the way out too.
            Store.Reset();
        }

        private void onLog(string condition, string stackTrace, LogType type)
        {
            log.Add(condition);
        }

        private void onOwnProduct(BillingProduct product)
        {
            owned.Add(product);
        }

        private static void buy()
        {
            // A call made while the products load is dropped.
            Assert.True(EngineHost.RunUntil(() => !CreepBillingManager.Instance.Busy, 60));
            CreepBillingManager.Instance.BuyProduct(ProductType.NoAds);
            // Waits for the purchase to finish, then 5 more frames for its callbacks and logs.
            Assert.True(EngineHost.RunUntil(() => !CreepBillingManager.Instance.Busy, 60));
            EngineHost.RunFrames(5);
        }

        [Fact]
        public void NoAdsBoughtFromTheStoreAsItAnswersLeavesAdsOn()
        {
            buy();

            // Without Paying set, the store declines the purchase.
            Assert.Contains(log, line => line.Contains("InitiatePurchase(com.ellarix.pixeldrop.iap.noads) - declined"));
            // Product metadata has still loaded, as the localized title reads back.
            Assert.Equal("NoAds", CreepBillingManager.Instance.GetProductTypeMetadata(ProductType.NoAds).LocalizedTitle);
            Assert.Empty(owned);
            Assert.False(CreepPlayerManager.Instance.CurrentPlayer.AdsRemoved);
            Assert.False(CreepPlayerManager.Instance.CurrentPlayer.IsBuyedProduct(ProductType.NoAds));
            Assert.True(CreepAdsManager.Instance.AdsEnable);
        }

        [Fact]
        public void NoAdsPaidForIsGrantedOnceAndSaved()
        {
            // With Paying set, the store completes the purchase.
            Store.Paying = true;
            buy();

            Assert.Single(owned);
            Assert.True(CreepPlayerManager.Instance.CurrentPlayer.AdsRemoved);
            Assert.True(CreepPlayerManager.Instance.CurrentPlayer.IsBuyedProduct(ProductType.NoAds));
            Assert.False(CreepAdsManager.Instance.AdsEnable);
            Assert.Contains(log, line => line.Contains("business event {currency: USD, amount: 100, itemType: NoAds, itemId: NoAds, cartType: shop}"));

            // Bought already: neither a second purchase nor a restore grants it again.
            buy();
            CreepBillingManager.Instance.BillingProvider.RestorePurchases();
            EngineHost.RunFrames(5);
            Assert.Single(owned);

            // Start with the current folder is a restart on the saved data. The player loaded from
            // it still has ads removed.
            AdsTests.Start(EngineHost.PersistentDataPath);
            Assert.True(CreepPlayerManager.Instance.CurrentPlayer.AdsRemoved);
        }
    }
}
