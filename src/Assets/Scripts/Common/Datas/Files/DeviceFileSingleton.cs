/*
 * Device-level persisted settings singleton grouping a slow-device flag with ads, statistic and
 * analytics sub-configs under short JSON keys. ResetToDefault rebuilds every sub-config as a new
 * object and calls ResetToDefault on those that have one, so old sub-config objects are replaced
 * rather than cleared.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs;
using Newtonsoft.Json;

namespace Assets.Scripts.Common.Datas.Files
{
    public class DeviceFileSingleton : DeviceConfigSingleton<DeviceFileSingleton>
    {
        public DeviceFileSingleton()
        {
        }

        [JsonProperty("slowDevice")]
        public bool SlowDevice { get; set; }

        [JsonProperty("ads")]
        public AdsFileConfig Ads { get; set; }

        [JsonProperty("statistic")]
        public GameStatisticFileConfig Statistic { get; set; }
        [JsonProperty("analytics")]
        public AnalyticsFileConfig Analytics { get; set; }
        
        private int dayGameSetsCount;

        public override void ResetToDefault()
        {
            SlowDevice = false;
    
            Ads = new AdsFileConfig();
            Ads.ResetToDefault();

            // GameStatisticFileConfig has no reset method; a new instance starts both totals at
            // zero.
            Statistic = new GameStatisticFileConfig();

            Analytics = new AnalyticsFileConfig();
            Analytics.ResetToDefault();
        }
    }
}
