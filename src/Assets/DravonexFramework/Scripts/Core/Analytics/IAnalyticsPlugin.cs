/*
 * Plugin whose one extra member builds an analytics provider.
 */
using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.DravonexFramework.Scripts.Core.Analytics
{
    public interface IAnalyticsPlugin : IPlugin
    {
        IAnalyticsProvider CreateAnalyticsProvider();
    }
}
