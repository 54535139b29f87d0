/*
 * Tests the remove-ads and restore buttons against the store stub. The constructor starts the ads
 * environment, resets the store, records every log line and waits until the billing manager is no
 * longer busy. Dispose unsubscribes the handler and resets the store again, so the store's
 * settings do not carry over into the next test.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.CommonUI.Buttons;
using Game.Tests.Monetization;
using UnityEngine;
using Xunit;
using Store = UnityEngine.Purchasing.StoreHost;

namespace Game.Tests.Shop
{
    /// <summary>
    /// The remove-ads and restore-purchases buttons of the settings. The billing manager and the
    /// store live for the whole run, as in the game.
    /// </summary>
    public class BillingButtonsTests : IDisposable
    {
        private readonly List<string> log = new List<string>();

        public BillingButtonsTests()
        {
            AdsTests.Start();
            Store.Reset();
            Application.logMessageReceived += onLog;
            // The products have loaded, as after the boot.
            Assert.True(EngineHost.RunUntil(() => !CreepBillingManager.Instance.Busy, 60));
        }

        public void Dispose()
        {
            Application.logMessageReceived -= onLog;
            Store.Reset();
        }

        private void onLog(string condition, string stackTrace, LogType type)
        {
            log.Add(condition);
        }

        /// <summary>
        /// Waits for the purchase to finish, then runs five more frames so that the button's
        /// reaction has taken effect before the checks.
        /// </summary>
        private static void click(Component button)
        {
            UICamera.Click(button.gameObject);
            Assert.True(EngineHost.RunUntil(() => !CreepBillingManager.Instance.Busy, 60));
            EngineHost.RunFrames(5);
        }

        [Fact]
        public void RemoveAdsFromTheStoreAsItAnswersLeavesTheButtonAndTheAds()
        {
            var button = new GameObject("NoAdsButton").AddComponent<NoAdsButton>();

            click(button);

            // Paying was not turned on, so the store declines the purchase.
            Assert.Contains(log, line => line.Contains("InitiatePurchase(com.ellarix.pixeldrop.iap.noads) - declined"));
            Assert.True(button.gameObject.activeSelf);
            Assert.False(CreepPlayerManager.Instance.CurrentPlayer.AdsRemoved);
        }

        [Fact]
        public void PaidRemoveAdsHidesTheButtonNowAndOnEveryLaterShow()
        {
            var button = new GameObject("NoAdsButton").AddComponent<NoAdsButton>();
            // Makes the store stub complete purchases instead of declining them.
            Store.Paying = true;

            click(button);

            Assert.False(button.gameObject.activeSelf);
            Assert.True(CreepPlayerManager.Instance.CurrentPlayer.AdsRemoved);
            // A new button, created after the purchase, is inactive at once.
            Assert.False(new GameObject("NoAdsButton").AddComponent<NoAdsButton>().gameObject.activeSelf);
        }

        [Fact]
        public void TheRestoreButtonHidesItselfWhereTheStoreRestoresOnLoad()
        {
            // Google Play brings owned products back as they load, with no manual restore.
            var button = new GameObject("RestoreButton").AddComponent<RestorePurchasesButton>();
            // One frame is enough for the button to hide itself.
            EngineHost.RunFrame();

            Assert.False(button.gameObject.activeSelf);
        }
    }
}
