using Assets.DravonexFramework.Scripts.Core.Analytics;

namespace Assets.Extensions.Dravonex.GameAnalytics.AnalyticsProvider
{
    /// <summary>
    /// GameAnalytics settings; Enable switches every event off when false.
    /// </summary>
    public interface IGAAnalyticsSettings : IAnalyticsSettings
    {
    }
}
