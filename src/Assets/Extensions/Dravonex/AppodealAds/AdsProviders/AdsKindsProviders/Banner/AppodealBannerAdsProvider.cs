using System;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders.Banner
{
    /// <summary>
    /// The Appodeal banner, at the placement the settings give. A show completes when the banner
    /// is shown; a hide is done at once, as the SDK reports nothing for it.
    /// </summary>
    public class AppodealBannerAdsProvider : IAdsBannerProvider, IBannerAdListener
    {
        public AppodealBannerAdsProvider(IAppodealSettings settings)
        {
            Settings = settings;
        }

        public IAppodealSettings Settings { get; protected set; }

        public AdsAvailabilityState AvailabilityState { get; protected set; }

        public AdsViewState ViewState { get; protected set; }

        /// <summary>
        /// The same placement AppodealProvider started the SDK with.
        /// </summary>
        private int BannerType
        {
            get
            {
                return Settings != null && Settings.BannerPlacement == BannerPlacementType.Top
                    ? Appodeal.BANNER_TOP
                    : Appodeal.BANNER_BOTTOM;
            }
        }

        /// <summary>
        /// AppodealProvider has started the SDK already, so a banner may have loaded before this
        /// listener was set; the SDK is asked for it.
        /// </summary>
        public void Initialize()
        {
            AppodealCallbackResolver.Instance.BannerAdListener = this;
            AvailabilityState = Appodeal.isLoaded(BannerType) ? AdsAvailabilityState.Loaded : AdsAvailabilityState.Loading;
            ViewState = AdsViewState.Hidden;
        }

        public ISyncOperation ShowBanner(Action<bool> responseCallback)
        {
            return new AppodealShowScenarioItem(AdsKind.Banner, AdsEventType.ShowComplite,
                    () => Appodeal.show(BannerType),
                    () => true,
                    responseCallback
                ).PlayAndReturnSelf();
        }

        public ISyncOperation HideBanner(Action<bool> responseCallback)
        {
            Appodeal.hide(BannerType);
            ViewState = AdsViewState.Hidden;
            responseCallback(true);
            return null;
        }

        public void onBannerLoaded()
        {
            AvailabilityState = AdsAvailabilityState.Loaded;
        }

        /// <summary>
        /// The SDK goes on caching by itself, so the kind stays loading.
        /// </summary>
        public void onBannerFailedToLoad()
        {
            AvailabilityState = AdsAvailabilityState.Loading;
        }

        public void onBannerShown()
        {
            ViewState = AdsViewState.Showing;
            GlobalEventManager.Instance.Raise(new AdsEvent(AdsProviderType.Appodeal, AdsKind.Banner, AdsEventType.ShowComplite));
        }

        public void onBannerClicked()
        {
        }
    }
}
