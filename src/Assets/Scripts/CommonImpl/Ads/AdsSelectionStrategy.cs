/*
 * Chooses which ad provider to use for each of four ad kinds: app-launch interstitial,
 * interstitial, rewarded and banner. Each kind has a list of selection items from the monetization
 * server config and a current index kept in the device config. A Get…Type method looks at the item
 * at that index and returns the first of its providers that CreepAdsManager reports ready, or
 * Undefined if none is ready. A SelectNext… method moves the index to another item;
 * CreepAdsManager calls it after a successful interstitial, app-launch or rewarded show, so
 * successive shows rotate through the items. The single instance is created lazily through
 * Instance.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Extensions.Dravonex;
using Assets.Scripts.Common.Datas.ServerVars;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads.SelectionItems;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Singletons;

namespace Assets.Scripts.CommonImpl.Ads {
    public class AdsSelectionStrategy {
        /// <summary>
        /// Holds the single instance, set on the first read of Instance.
        /// </summary>
        private static AdsSelectionStrategy instance = null;

        /// <summary>
        /// Runs once, on the first Instance access; the stored index of any kind whose ShouldSave…
        /// flag is false is reset to 0 here.
        /// </summary>
        private AdsSelectionStrategy() {
            if (!ShouldSaveAppLunchInterstitial) {
                SelectedAppLunchInterstitialIndex = 0;
            }
            if (!ShouldSaveInterstitial) {
                SelectedInterstitialIndex = 0;
            }
            if (!ShouldSaveRewarded) {
                SelectedRewardedIndex = 0;
            }
            if (!ShouldSaveBanner) {
                SelectedBannerIndex = 0;
            }
            // Only the interstitial and rewarded values are logged; the app-launch and banner
            // indexes are reset above but not reported.
            DebugController.Log(string.Format("AdsSelectionStrategy.Init(interstitialIndex<{0}> = {1}, rewardedIndex<{2}> = {3})", ShouldSaveInterstitial, SelectedInterstitialIndex, ShouldSaveRewarded, SelectedRewardedIndex));
        }

        public static AdsSelectionStrategy Instance {
            get {
                // Creates the instance on first use and returns the same object on every later
                // call.
                return instance ?? (instance = new AdsSelectionStrategy());
            }
        }

        //Interstitial
        private List<AdsSelectionItem> Interstitial {
            get {
                // Read from the server config singleton on every access, so each call sees the
                // list currently held there rather than a copy taken at construction.
                return Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.
                    MonetizationConfig.SelectionStrategyConfig.Interstitial;
            }
        }
        private int SelectedInterstitialIndex {
            get {
                // Kept on the device config object rather than in a field of this class, so the
                // value outlives this instance's state.
                return DeviceConfigSingleton<DeviceFileSingleton>.Instance.Ads.SelectedInterstitialIndex;
            }
            set {
                DeviceConfigSingleton<DeviceFileSingleton>.Instance.Ads.SelectedInterstitialIndex = value;
            }
        }
        /// <summary>
        /// Server flag checked only in the constructor; when false, the stored interstitial index
        /// starts at 0.
        /// </summary>
        private bool ShouldSaveInterstitial {
            get {
                return Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.
                    MonetizationConfig.SelectionStrategyConfig.ShouldSaveInterstitial;
            }
        }

        //AppLunchInterstitial
        private List<AdsSelectionItem> AppLunchInterstitial {
            get {
                // Separate list from Interstitial; its providers are still checked for readiness
                // as AdsKind.Interstitial.
                return Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.
                    MonetizationConfig.SelectionStrategyConfig.AppLunchInterstitial;
            }
        }
        private int SelectedAppLunchInterstitialIndex {
            get {
                // Same storage scheme as SelectedInterstitialIndex, with its own slot in the
                // device config.
                return DeviceConfigSingleton<DeviceFileSingleton>.Instance.Ads.SelectedAppLunchInterstitialIndex;
            }
            set {
                DeviceConfigSingleton<DeviceFileSingleton>.Instance.Ads.SelectedAppLunchInterstitialIndex = value;
            }
        }
        private bool ShouldSaveAppLunchInterstitial {
            get {
                // When false, the constructor resets the app-launch index to 0.
                return Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.
                    MonetizationConfig.SelectionStrategyConfig.ShouldSaveAppLunchInterstitial;
            }
        }

        //Rewarded
        private List<AdsSelectionItem> Rewarded {
            get {
                // Rewarded selection items from the server config, read fresh on each access.
                return Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.
                    MonetizationConfig.SelectionStrategyConfig.Rewarded;
            }
        }
        private int SelectedRewardedIndex {
            get {
                // Stored index for the rewarded rotation.
                return DeviceConfigSingleton<DeviceFileSingleton>.Instance.Ads.SelectedRewardedIndex;
            }
            set {
                DeviceConfigSingleton<DeviceFileSingleton>.Instance.Ads.SelectedRewardedIndex = value;
            }
        }
        private bool ShouldSaveRewarded {
            get {
                // When false, the constructor resets the rewarded index to 0.
                return Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.
                    MonetizationConfig.SelectionStrategyConfig.ShouldSaveRewarded;
            }
        }

        // Banner property
        private List<AdsSelectionItem> Banner {
            get {
                // Banner selection items from the server config, read fresh on each access.
                return Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.
                    MonetizationConfig.SelectionStrategyConfig.Banner;
            }
        }
        private int SelectedBannerIndex {
            get {
                // Stored index for the banner rotation.
                return DeviceConfigSingleton<DeviceFileSingleton>.Instance.Ads.SelectedBannerIndex;
            }
            set {
                DeviceConfigSingleton<DeviceFileSingleton>.Instance.Ads.SelectedBannerIndex = value;
            }
        }
        private bool ShouldSaveBanner {
            get {
                // When false, the constructor resets the banner index to 0.
                return Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.
                    MonetizationConfig.SelectionStrategyConfig.ShouldSaveBanner;
            }
        }
        // AppLunchInterstitial methods
        public bool IsAppLunchIntestitialAdsAvalible() {
            // Runs the full selection, so it can also reset a rejected stored index to 0 as a side
            // effect.
            return AdsProviderType.Undefined != GetSelectedAppLunchIntestitialType();
        }

        public AdsProviderType GetSelectedAppLunchIntestitialType() {
            // If ListHelper.IsValidIndex rejects the stored index, it is written back as 0 before
            // the list is indexed. For example, an index of 2 kept from a three-item list would be
            // reset if the server list now has two items.
            if (!ListHelper.IsValidIndex(AppLunchInterstitial, SelectedAppLunchInterstitialIndex)) {
                SelectedAppLunchInterstitialIndex = 0;
            }
            // Providers are tried in list order, and the first one reported ready wins. A provider
            // that is not ready is skipped without changing the index.
            foreach (var type in AppLunchInterstitial[SelectedAppLunchInterstitialIndex].AdsProviders) {
                if (CreepAdsManager.Instance.IsReadyToShow(AdsKind.Interstitial, type)) {
                    return type;
                }
            }
            // No provider of the current item is ready; callers treat Undefined as "no ad
            // available".
            return AdsProviderType.Undefined;
        }

        public void SelectNextAppLunchIntestitialType() {
            // Stores whatever ListHelper.GetNextIndex returns for the current index, so the next
            // Get…Type call reads from that item.
            SelectedAppLunchInterstitialIndex = ListHelper.GetNextIndex(AppLunchInterstitial, SelectedAppLunchInterstitialIndex);
        }


        // Intersticial methods
        public bool IsIntestitialAdsAvalible() {
            // Calls GetSelectedIntestitialType, including its index check and reset.
            return AdsProviderType.Undefined != GetSelectedIntestitialType();
        }

        public AdsProviderType GetSelectedIntestitialType() {
            // An index rejected by ListHelper.IsValidIndex is reset to 0 before indexing.
            if (!ListHelper.IsValidIndex(Interstitial, SelectedInterstitialIndex)) {
                SelectedInterstitialIndex = 0;
            }
            // Readiness is checked per provider in item order; the first ready one is returned.
            foreach (var type in Interstitial[SelectedInterstitialIndex].AdsProviders) {
                if (CreepAdsManager.Instance.IsReadyToShow(AdsKind.Interstitial, type)) {
                    return type;
                }
            }
            return AdsProviderType.Undefined;
        }

        public void SelectNextIntestitialType() {
            // Advances the interstitial rotation; CreepAdsManager calls this only after a
            // successful show.
            SelectedInterstitialIndex = ListHelper.GetNextIndex(Interstitial, SelectedInterstitialIndex);
        }

        // Rewarded methodss
        public bool IsRewardedAdsAvalible() {
            // Calls GetSelectedRewardedType, including its index check and reset.
            return AdsProviderType.Undefined != GetSelectedRewardedType();
        }

        public AdsProviderType GetSelectedRewardedType() {
            // An index rejected by ListHelper.IsValidIndex is reset to 0 before indexing.
            if (!ListHelper.IsValidIndex(Rewarded, SelectedRewardedIndex)) {
                SelectedRewardedIndex = 0;
            }
            // Providers are checked as AdsKind.Rewarded, in item order.
            foreach (var type in Rewarded[SelectedRewardedIndex].AdsProviders) {
                if (CreepAdsManager.Instance.IsReadyToShow(AdsKind.Rewarded, type)) {
                    return type;
                }
            }
            return AdsProviderType.Undefined;
        }

        public void SelectNextRewardedType() {
            // The old value is captured before the write so the log can show both indexes.
            int previousIndex = SelectedRewardedIndex;
            SelectedRewardedIndex = ListHelper.GetNextIndex(Rewarded, SelectedRewardedIndex);
            DebugController.Log("AdsSelectionStrategy.SelectNextRewardedType() - previousIndex = " + previousIndex + ", newIndex = " + SelectedRewardedIndex);
        }

        // Banner methodss
        public bool IsBannerAdsAvalible() {
            // Calls GetSelectedBannerType, including its index check and reset.
            return AdsProviderType.Undefined != GetSelectedBannerType();
        }

        public AdsProviderType GetSelectedBannerType() {
            // An index rejected by ListHelper.IsValidIndex is reset to 0 before indexing.
            if (!ListHelper.IsValidIndex(Banner, SelectedBannerIndex)) {
                SelectedBannerIndex = 0;
            }
            // Providers are checked as AdsKind.Banner, in item order.
            foreach (var type in Banner[SelectedBannerIndex].AdsProviders) {
                if (CreepAdsManager.Instance.IsReadyToShow(AdsKind.Banner, type)) {
                    return type;
                }
            }
            return AdsProviderType.Undefined;
        }

        public void SelectNextBannerType() {
            // The old value is captured before the write so the log can show both indexes.
            int previousIndex = SelectedBannerIndex;
            SelectedBannerIndex = ListHelper.GetNextIndex(Banner, SelectedBannerIndex);
            DebugController.Log("AdsSelectionStrategy.SelectNextBannerType() - previousIndex = " + previousIndex + ", newIndex = " + SelectedBannerIndex);
        }
    }
}
