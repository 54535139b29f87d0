/*
 * Holds the server-driven ad provider choices for each ad kind: app-launch interstitial,
 * interstitial, rewarded and banner. Each kind has an ordered list of selection items, each naming
 * ad providers, and a boolean paired with that list. A map from Appodeal networks to ad kinds sits
 * alongside them. Newtonsoft.Json reads and writes the object under short keys. IsBannerEnabled is
 * the only logic, and it looks at the first banner item alone.
 */
using System.Collections.Generic;

using Assets.Extensions.Dravonex.AppodealAds.AdsProviders;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads.SelectionItems;
using Assets.PriteLor.Scripts.Core.Helpers;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads {
    public class AdsSelectionStrategyConfig {
        /// <summary>
        /// A parameterless constructor lets Json.NET create the object and then fill it from JSON.
        /// Any key that is absent from the JSON leaves its list or dictionary null and its flag
        /// false.
        /// </summary>
        public AdsSelectionStrategyConfig() {
        }

        /// <summary>
        /// Stores every argument as given without copying, so the lists and the dictionary stay
        /// shared with the caller.
        /// </summary>
        public AdsSelectionStrategyConfig(List<AdsSelectionItem> appLunchInterstitialStrategy,
                                          bool shouldSaveAppLunchInterstitialStrategy,
                                          List<AdsSelectionItem> interstitialStrategy,
                                          bool shouldSaveInterstitialStrategy,
                                          List<AdsSelectionItem> rewardedStrategy,
                                          bool shouldSaveRewardedStrategy,
                                          List<AdsSelectionItem> bannerStrategy,
                                          bool shouldSaveBannerStrategy,
                                          Dictionary<AppodealNetworkType, List<AppodealAdsKind>> appodealDisabledNetworks) {
            AppLunchInterstitial = appLunchInterstitialStrategy;
            ShouldSaveAppLunchInterstitial = shouldSaveAppLunchInterstitialStrategy;
            Interstitial = interstitialStrategy;
            ShouldSaveInterstitial = shouldSaveInterstitialStrategy;
            Rewarded = rewardedStrategy;
            ShouldSaveRewarded = shouldSaveRewardedStrategy;
            Banner = bannerStrategy;
            ShouldSaveBanner = shouldSaveBannerStrategy;
            AppodealDisabledNetworks = appodealDisabledNetworks;
        }

        [JsonProperty("il")]
        public List<AdsSelectionItem> AppLunchInterstitial { get; set; }
        
        [JsonProperty("ils")]
        public bool ShouldSaveAppLunchInterstitial { get; set; }
        
        
        [JsonProperty("i")]
        public List<AdsSelectionItem> Interstitial { get; set; }
        
        [JsonProperty("is")]
        public bool ShouldSaveInterstitial { get; set; }
        
        
        [JsonProperty("r")]
        public List<AdsSelectionItem> Rewarded { get; set; }
        
        [JsonProperty("rs")]
        public bool ShouldSaveRewarded { get; set; }
        
        
        [JsonProperty("b")]
        public List<AdsSelectionItem> Banner { get; set; }
        
        [JsonProperty("bs")]
        public bool ShouldSaveBanner { get; set; }
        
        
        /// <summary>
        /// A value in this map may be null. The default configuration maps one network to null
        /// rather than to a list, so readers must handle a null entry.
        /// </summary>
        [JsonProperty("adn")]
        public Dictionary<AppodealNetworkType, List<AppodealAdsKind>> AppodealDisabledNetworks { get; set; }


        /// <summary>
        /// Returns true only when Banner has at least one item and its first item has a non-null,
        /// non-empty provider list; items after the first are not checked. The null checks run
        /// before each IsEmpty call. With the default banner list, which holds one item with an
        /// empty provider list, this returns false.
        /// </summary>
        public bool IsBannerEnabled() {
            return Banner != null && !Banner.IsEmpty() &&
                   Banner[0].AdsProviders != null && !Banner[0].AdsProviders.IsEmpty();
        }

    }
}
