/*
 * Describes when ads are shown as plain data with no logic: three on/off flags, where
 * interstitials appear, session and day integer limits, a nested game-sets criterion, and a
 * game-time integer. Json.NET maps each property to a short key. The singleton's default
 * configuration builds one instance from constructor arguments.
 */
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads.ShowCriterions;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads {
    public class AdsShowStrategyConfig {
        /// <summary>
        /// Left for Json.NET. If the JSON lacks the key, GameSetsAdsShowCriterionConfig stays null
        /// and the integers stay zero.
        /// </summary>
        public AdsShowStrategyConfig() {
        }

        /// <summary>
        /// Arguments go into the properties in parameter order. The default configuration passes
        /// false, false, false, AfterGameoverScreenShow, 4, 12, a criterion of (3, 1, 1) and 30.
        /// </summary>
        public AdsShowStrategyConfig(bool showOnAppLaunch,
                                     bool showOnFirstAppLaunch,
                                     bool showBannersOnSlowDevice,
                                     InterstitialAdsShowPosition interstitialAdsShowPosition,
                                     int sessionSetsCountLimit,
                                     int daySetsCountLimit,
                                     GameSetsAdsShowCriterionConfig gameSetsAdsShowCriterionConfig,
                                     int gameTimeAdsShowCriterionValue) {
            ShowOnAppLaunch = showOnAppLaunch;
            ShowOnFirstAppLaunch = showOnFirstAppLaunch;
            ShowBannersOnSlowDevice = showBannersOnSlowDevice;
            InterstitialAdsShowPosition = interstitialAdsShowPosition;
            SessionSetsCountLimit = sessionSetsCountLimit;
            DaySetsCountLimit = daySetsCountLimit;
            GameSetsAdsShowCriterionConfig = gameSetsAdsShowCriterionConfig;
            GameTimeAdsShowCriterionValue = gameTimeAdsShowCriterionValue;
        }

        [JsonProperty("l")]
        public bool ShowOnAppLaunch { get; set; }

        [JsonProperty("lf")]
        public bool ShowOnFirstAppLaunch { get; set; }
        
        [JsonProperty("sd")]
        public bool ShowBannersOnSlowDevice { get; set; }

        [JsonProperty("isp")]
        public InterstitialAdsShowPosition InterstitialAdsShowPosition { get; set; }

        [JsonProperty("s")]
        public int SessionSetsCountLimit { get; set; }

        [JsonProperty("d")]
        public int DaySetsCountLimit { get; set; }

        /// <summary>
        /// The nested criterion object is serialized under "isc1". The plain integer below uses
        /// "isc2".
        /// </summary>
        [JsonProperty("isc1")]
        public GameSetsAdsShowCriterionConfig GameSetsAdsShowCriterionConfig { get; set; }

        [JsonProperty("isc2")]
        public int GameTimeAdsShowCriterionValue { get; set; }
    }
}
