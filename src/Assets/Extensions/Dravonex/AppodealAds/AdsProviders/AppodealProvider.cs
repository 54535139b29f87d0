/*
 * Sets up the Appodeal SDK for the framework's ad layer and hands out banner, interstitial and
 * rewarded providers that all share one settings object. Construction stores the settings and
 * immediately runs initialization, which disables configured networks, routes SDK callbacks for
 * all three kinds to the shared AppodealCallbackResolver singleton, and initializes the SDK with
 * those kinds. The banner placement in the settings decides the banner code used both at
 * initialization and when disabling networks for banners.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders.Banner;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders.Interstitial;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders.Rewarded;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver;
using AppodealAds.Unity.Api;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders
{
    public class AppodealProvider : AdsProvider
    {
        public AppodealProvider(IAppodealSettings settings)
        {
            // Settings must be assigned before initialize runs, because initialize and
            // CurrentBannerType both read it.
            Settings = settings;
            initialize();
        }

        public override Assets.DravonexFramework.Scripts.Core.Ads.AdsProviderType ProviderType
        {
            get { return Assets.DravonexFramework.Scripts.Core.Ads.AdsProviderType.Appodeal; }
        }

        public IAppodealSettings Settings { get; protected set; }

        /// <summary>
        /// Null settings or any placement other than Top yield BANNER_BOTTOM; only an explicit Top
        /// placement yields BANNER_TOP.
        /// </summary>
        public int CurrentBannerType
        {
            get
            {
                return Settings != null && Settings.BannerPlacement == BannerPlacementType.Top
                    ? Appodeal.BANNER_TOP
                    : Appodeal.BANNER_BOTTOM;
            }
        }

        protected override IAdsBannerProvider createBannerProvider()
        {
            return new AppodealBannerAdsProvider(Settings);
        }

        protected override IAdsInterstitialProvider createInterstitialProvider()
        {
            return new AppodealInterstitialAdsProvider(Settings);
        }

        protected override IAdsRewardedProvider createRewardedProvider()
        {
            return new AppodealRewardedAdsProvider(Settings);
        }

        private void initialize()
        {
            // Initialized is set true only after every step below completes, so a second call
            // skips setup, while an exception part way leaves it false.
            if (!Initialized)
            {
                global::DravonexFramework.DebugController.Log($"#ads #{ProviderType} AppodealProvider.initialize()");

                // disable networks
                if (Settings.DisabledNetworks != null && !ListHelper.IsEmpty(Settings.DisabledNetworks))
                {
                    // Each entry maps a network to the ad kinds to disable for it; for example
                    // Vungle mapped to [RewardedVideo] disables only rewarded video on "vungle".
                    foreach (AppodealNetworkType networkType in Settings.DisabledNetworks.Keys)
                    {
                        disableNetwork(networkType, Settings.DisabledNetworks[networkType]);
                    }
                }

                // set callbacks
                Appodeal.setBannerCallbacks(AppodealCallbackResolver.Instance);
                Appodeal.setInterstitialCallbacks(AppodealCallbackResolver.Instance);
                Appodeal.setRewardedVideoCallbacks(AppodealCallbackResolver.Instance);

                // initialize with ads kinds
                Appodeal.initialize(Settings.AppKey, Appodeal.INTERSTITIAL | CurrentBannerType | Appodeal.REWARDED_VIDEO);
                // The kind mask passed to initialize carries the placement, so a Top placement
                // gives INTERSTITIAL | BANNER_TOP | REWARDED_VIDEO; testing and logging are
                // switched on after that call and only when their flags are set.
                if (Settings.TestMode)
                {
                    Appodeal.setTesting(true);
                }

                // logging
                if (Settings.LogMode)
                {
                    Appodeal.setLogging(true);
                }

                Initialized = true;
            }
        }

        /// <summary>
        /// A null or empty kind list disables the network for every ad kind; otherwise
        /// AppodealUtils ORs the kinds into one mask, with Banner taking the current top or bottom
        /// code.
        /// </summary>
        private void disableNetwork(AppodealNetworkType networkType, IList<AppodealAdsKind> adsKinds)
        {
            var networkAlias = AppodealUtils.GetNetworkAlias(networkType);

            // all ads
            if (adsKinds == null || ListHelper.IsEmpty(adsKinds))
            {
                Appodeal.disableNetwork(networkAlias);
                return;
            }

            // concrete ads
            Appodeal.disableNetwork(networkAlias, AppodealUtils.GetAdsKindCode(adsKinds, CurrentBannerType));
        }
    }
}
