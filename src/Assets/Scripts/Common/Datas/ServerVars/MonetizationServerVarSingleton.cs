/*
 * Exposes the monetization configuration as a server variable named "MonetizationVar" in JSON
 * format, with a generated configuration as its default. Whenever the variable's value changes,
 * the class logs the serialized text and then rebuilds the provider sets for each ad kind. The
 * app-launch and regular interstitial lists are merged into one interstitial set. Rewarded and
 * banner each get their own set. Each set goes to CreepAdsManager, so the ads manager follows
 * whatever configuration is current.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars.Format;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads.SelectionItems;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads.ShowCriterions;
using Assets.Scripts.CommonImpl.Ads;
using DravonexFramework;

namespace Assets.Scripts.Common.Datas.ServerVars {
    public class MonetizationServerVarSingleton : ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig> {
        public const string VAR_NAME = "MonetizationVar"; 

        public override string VarName {
            get { return VAR_NAME; }
        }

        /// <summary>
        /// A new JsonServerVarFormat object is created on every read of this property.
        /// </summary>
        protected override IServerVarFormat VarFormat {
            get { return new JsonServerVarFormat(); }
        }

        /// <summary>
        /// Calls generateDefault on every access, so each read builds a fresh object graph.
        /// Changing one returned default does not affect later ones.
        /// </summary>
        protected override MonetizationConfig DefaultValue {
            get { return generateDefault(); }
        }
        
        /// <summary>
        /// Reads ServerVar.Value on every access, so callers always see the latest value rather
        /// than a cached copy.
        /// </summary>
        public MonetizationConfig MonetizationConfig {
            get { return ServerVar.Value; }
        }

        /// <summary>
        /// Logs the raw serialized value before applying it, so the text is recorded even if
        /// updateAdsProviders throws on malformed data.
        /// </summary>
        protected override void onVarValueChanged() {
            DebugController.Log("MonetizationServerVarSingleton.onVarValueChanged(): "+ServerVar.SerializedValue);
            updateAdsProviders();
        }

        /// <summary>
        /// Builds the fallback configuration. Interstitial and rewarded each have one item listing
        /// only Appodeal. App-launch interstitial and banner each have one item with an empty
        /// provider list. As a result, IsBannerEnabled returns false and updateAdsProviders passes
        /// empty sets for banners. All four paired flags are false. The show strategy turns off
        /// launch ads and slow-device banners, places interstitials after the game-over screen, and
        /// uses limits of 4 per session and 12 per day.
        /// </summary>
        private MonetizationConfig generateDefault() {
            var appLunchInterstitialStrategy = new List<AdsSelectionItem> {
                new AdsSelectionItem(new List<AdsProviderType>())
            };

            var shouldSaveAppLunchInterstitialStrategy = false;

            var interstitialStrategy = new List<AdsSelectionItem>() {
                new AdsSelectionItem(new List<AdsProviderType>() { AdsProviderType.Appodeal })
            };

            var shouldSaveInterstitialStrategy = false;

            var rewardedStrategy = new List<AdsSelectionItem> {
                new AdsSelectionItem(new List<AdsProviderType>() { AdsProviderType.Appodeal })
            };

            var shouldSaveRewardedStrategy = false;

            // This list is built with Add instead of an initializer, but it ends in the same
            // one-item, empty-provider shape as the app-launch list.
            var bannerStrategy = new List<AdsSelectionItem>();
            bannerStrategy.Add(new AdsSelectionItem(new List<AdsProviderType>()));
            var shouldSaveBannerStrategy = false;

            return new MonetizationConfig(new AdsSelectionStrategyConfig(appLunchInterstitialStrategy,
                                                                         shouldSaveAppLunchInterstitialStrategy,
                                                                         interstitialStrategy,
                                                                         shouldSaveInterstitialStrategy,
                                                                         rewardedStrategy,
                                                                         shouldSaveRewardedStrategy,
                                                                         bannerStrategy,
                                                                         shouldSaveBannerStrategy,
                                                                         new Dictionary<AppodealNetworkType, List<AppodealAdsKind>>(){
                                                                             { AppodealNetworkType.AmazonAds, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Applovin, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Chartboost, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Mopub, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.UnityAds, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Mailru, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Facebook, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Adcolony, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Vungle, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Yandex, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Startapp, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Avocarrot, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Flurry, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Pubnative, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Cheetah, null},
                                                                             { AppodealNetworkType.InnerActive, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                             { AppodealNetworkType.Revmob, new List<AppodealAdsKind>(){AppodealAdsKind.Banner}},
                                                                         }),
                                     new AdsShowStrategyConfig(false, false, false,
                                                               InterstitialAdsShowPosition.AfterGameoverScreenShow,
                                                               4,
                                                               12,
                                                               new GameSetsAdsShowCriterionConfig(3, 1, 1),
                                                               30));
        }

        /// <summary>
        /// Collects provider types per ad kind into HashSets, so a provider listed in several items
        /// or in both interstitial lists is counted once. For example, Appodeal in both
        /// AppLunchInterstitial and Interstitial gives a set of size 1. Every strategy list and
        /// every item's AdsProviders must be non-null; otherwise the loops throw a
        /// NullReferenceException.
        /// </summary>
        private void updateAdsProviders() {
            var interstitialAdsTypes = new HashSet<AdsProviderType>();

            foreach (var item in MonetizationConfig.SelectionStrategyConfig.AppLunchInterstitial) {
                for(int i = 0; i < item.AdsProviders.Count;i++)
                interstitialAdsTypes.Add(item.AdsProviders[i]);
            }

            foreach (var item in MonetizationConfig.SelectionStrategyConfig.Interstitial) {
                for(int i = 0; i < item.AdsProviders.Count;i++)
                interstitialAdsTypes.Add(item.AdsProviders[i]);
            }

            // Called only after both interstitial lists are merged, because AdsKind.Interstitial
            // receives the union of the app-launch and regular providers.
            CreepAdsManager.Instance.SetEnabledProviders(AdsKind.Interstitial, interstitialAdsTypes);

            var rewardedAdsTypes = new HashSet<AdsProviderType>();

            foreach (var item in MonetizationConfig.SelectionStrategyConfig.Rewarded) {
                for (int i = 0; i < item.AdsProviders.Count; i++)
                rewardedAdsTypes.Add(item.AdsProviders[i]);
            }

            CreepAdsManager.Instance.SetEnabledProviders(AdsKind.Rewarded, rewardedAdsTypes);

            var bannerAdsTypes = new HashSet<AdsProviderType>();

            // With the default configuration, the single banner item has no providers, so an empty
            // set is registered for AdsKind.Banner.
            foreach (var item in MonetizationConfig.SelectionStrategyConfig.Banner) {
                for (int i = 0; i < item.AdsProviders.Count; i++)
                bannerAdsTypes.Add(item.AdsProviders[i]);
            }

            CreepAdsManager.Instance.SetEnabledProviders(AdsKind.Banner, bannerAdsTypes);
            
            // The two interstitial slots in this message both print the merged set. The counts in
            // parentheses are numbers of list items, not numbers of providers.
            DebugController.Log(
                string.Format(
                    "register ads providers:  appLunch({0})<{1}> interstitial({2})<{3}>, rewarded({4})<{5}>, banner({6})<{7}>",
                    MonetizationConfig.SelectionStrategyConfig.AppLunchInterstitial.Count,
                    ListHelper.ToString(", ", interstitialAdsTypes.ToList()),
                    MonetizationConfig.SelectionStrategyConfig.Interstitial.Count,
                    ListHelper.ToString(", ", interstitialAdsTypes.ToList()),
                    MonetizationConfig.SelectionStrategyConfig.Rewarded.Count,
                    ListHelper.ToString(", ", rewardedAdsTypes.ToList()),
                    MonetizationConfig.SelectionStrategyConfig.Banner.Count,
                    ListHelper.ToString(", ", bannerAdsTypes.ToList())));
        }
    }
}
