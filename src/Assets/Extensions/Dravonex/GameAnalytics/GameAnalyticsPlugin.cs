using Assets.DravonexFramework.Scripts.Core.Analytics;
using Assets.DravonexFramework.Scripts.Core.Plugins;
using Assets.Extensions.Dravonex.GameAnalytics.AnalyticsProvider;

namespace Assets.Extensions.Dravonex.GameAnalytics
{
    /// <summary>
    /// Plugin entry point of GameAnalytics. Every CreateAnalyticsProvider call builds a new
    /// GAAnalyticsProvider, which loads the SDK when the settings enable it.
    /// </summary>
    public class GameAnalyticsPlugin : IAnalyticsPlugin, IPlugin
    {
        public const string IDENTIFIER = "GAME_ANALYTICS_PLUGIN";

        public GameAnalyticsPlugin(IGAAnalyticsSettings settings)
        {
            Settings = settings;
        }

        public string Identifier
        {
            get { return IDENTIFIER; }
        }

        public IGAAnalyticsSettings Settings { get; protected set; }

        public IAnalyticsProvider CreateAnalyticsProvider()
        {
            return new GAAnalyticsProvider(Settings);
        }
    }
}
