/*
 * Root of the JSON analytics settings, one Newtonsoft-mapped section per area. Sections missing
 * from the JSON stay null after deserialization. ResetToDefault replaces every section with a new
 * instance and resets it, so all six are non-null afterwards.
 */
using Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Datas.Files
{
    public class AnalyticsFileConfig
    {
        public AnalyticsFileConfig()
        {
        }

        [JsonProperty("engagementFunnel")]
        public AnalyticsEngagementFunnelConfig EngagementFunnel { get; set; }

        [JsonProperty("ads")]
        public AnalyticsAdsConfig Ads { get; set; }

        [JsonProperty("userActivity")]
        public AnalyticsUserActivityConfig UserActivity { get; set; }

        [JsonProperty("difficulty")]
        public AnalyticsDifficultyConfig Difficulty { get; set; }

        [JsonProperty("shop")]
        public AnalyticsShopConfig Shop { get; set; }
        
        [JsonProperty("contentBurning")]
        public AnalyticsContentBurningConfig ContentBurning { get; set; }
        
        public void ResetToDefault()
        {
            // Each section is created and then reset, since the constructors set no defaults.
            EngagementFunnel = new AnalyticsEngagementFunnelConfig();
            EngagementFunnel.ResetToDefault();

            Ads = new AnalyticsAdsConfig();
            Ads.ResetToDefault();

            UserActivity = new AnalyticsUserActivityConfig();
            UserActivity.ResetToDefault();

            Difficulty = new AnalyticsDifficultyConfig();
            Difficulty.ResetToDefault();

            Shop = new AnalyticsShopConfig();
            Shop.ResetToDefault();

            ContentBurning = new AnalyticsContentBurningConfig();
            ContentBurning.ResetToDefault();
        }
    }
}
