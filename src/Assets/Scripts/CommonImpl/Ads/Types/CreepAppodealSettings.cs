/*
 * Supplies Appodeal configuration through IAppodealSettings. The test mode, log mode and
 * disabled-network map come from the constructor and are read-only from outside. The app key and
 * banner placement are fixed values.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders;

namespace Assets.Scripts.CommonImpl.Ads.Types {
    public class CreepAppodealSettings : IAppodealSettings {
        public const string APP_KEY = "YOUR_APPODEAL_APP_KEY";

        public CreepAppodealSettings(bool testMode, bool logMode, Dictionary<AppodealNetworkType, List<AppodealAdsKind>> disabledNetworks) {
			TestMode = testMode;
			LogMode = logMode;
			// Keeps the caller's dictionary reference, so later changes made to it by the caller
			// are visible here.
			DisabledNetworks = disabledNetworks;
		}
        public string AppKey {
            get { return APP_KEY; }
        }

		public bool TestMode { get; private set; }
		public bool LogMode { get; private set; }
		public Dictionary<AppodealNetworkType, List<AppodealAdsKind>> DisabledNetworks { get; private set; }
        /// <summary>
        /// Placement is not configurable; every instance reports Top.
        /// </summary>
        public BannerPlacementType BannerPlacement { get { return BannerPlacementType.Top; } }
    }
}
