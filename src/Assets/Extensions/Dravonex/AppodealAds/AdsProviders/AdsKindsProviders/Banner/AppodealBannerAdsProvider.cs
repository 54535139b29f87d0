/*
 * Connects the Appodeal banner to the framework's banner interface; setListener puts the instance
 * in the callback resolver, so the SDK's banner callbacks reach it. ShowBanner plays a scenario
 * item that waits for the ShowComplite event raised by onBannerShown. Load callbacks go on to the
 * base class's onLoaded and onFailedToLoad.
 */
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
    public class AppodealBannerAdsProvider : AppodealAdsKindProvider, IAdsBannerProvider, IBannerAdListener
    {
        public AppodealBannerAdsProvider(IAppodealSettings settings) : base(settings)
        {
        }

        /// <summary>
        /// The same placement AppodealProvider started the SDK with.
        /// </summary>
        protected override int AdType
        {
            get
            {
                // Only a Top placement gives BANNER_TOP; any other placement, or null Settings,
                // gives BANNER_BOTTOM.
                return Settings != null && Settings.BannerPlacement == BannerPlacementType.Top
                    ? Appodeal.BANNER_TOP
                    : Appodeal.BANNER_BOTTOM;
            }
        }

        protected override void setListener()
        {
            AppodealCallbackResolver.Instance.BannerAdListener = this;
        }

        public ISyncOperation ShowBanner(Action<bool> responseCallback)
        {
            // The result function is constant true, because reaching ShowComplite is itself the
            // success; if Appodeal.show gives false, the item completes with false and waits for
            // nothing.
            return new AppodealShowScenarioItem(AdsKind.Banner, AdsEventType.ShowComplite,
                    () => Appodeal.show(AdType),
                    () => true,
                    responseCallback
                ).PlayAndReturnSelf();
        }

        public ISyncOperation HideBanner(Action<bool> responseCallback)
        {
            // The callback runs before the method returns, and the caller gets null instead of an
            // operation, so callers must accept a null ISyncOperation.
            Appodeal.hide(AdType);
            ViewState = AdsViewState.Hidden;
            responseCallback(true);
            return null;
        }

        public void onBannerLoaded()
        {
            onLoaded();
        }

        public void onBannerFailedToLoad()
        {
            onFailedToLoad();
        }

        public void onBannerShown()
        {
            // ViewState is set before the event is raised, so ShowComplite handlers already see
            // Showing.
            ViewState = AdsViewState.Showing;
            GlobalEventManager.Instance.Raise(new AdsEvent(AdsProviderType.Appodeal, AdsKind.Banner, AdsEventType.ShowComplite));
        }

        public void onBannerClicked()
        {
        }
    }
}
