/*
 * Implements IGAAnalyticsSettings with a single Enable flag. The constructor sets the flag, and
 * code outside the class cannot change it.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Extensions.Dravonex.GameAnalytics.AnalyticsProvider;
using Assets.DravonexFramework.Scripts.Core.Analytics;

namespace Assets.Scripts.CommonImpl.Analytics {
    public class CreepAnalyticsSettings : IGAAnalyticsSettings {

        public CreepAnalyticsSettings(bool enable) {
			Enable = enable;
		}

        public bool Enable {
            get;
            private set;
        }
    }
}
