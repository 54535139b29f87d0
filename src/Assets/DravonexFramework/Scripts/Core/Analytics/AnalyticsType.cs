/*
 * Analytics back ends with explicit integer values; zero means undefined.
 */
namespace Assets.DravonexFramework.Scripts.Core.Analytics
{
    public enum AnalyticsType
    {
        Undefined = 0, GameAnalytics = 1, Leanplum = 2, GoogleAnalytics = 3
    }
}
