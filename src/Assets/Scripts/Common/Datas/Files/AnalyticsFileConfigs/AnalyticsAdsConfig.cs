/*
 * Analytics section for ads with no settings; ResetToDefault does nothing.
 */
namespace Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs
{
    public class AnalyticsAdsConfig
    {
        public AnalyticsAdsConfig()
        {
        }

        public void ResetToDefault()
        {
        }
    }
}
