using System;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders.Interstitial
{
    /// <summary>
    /// Interstitials of Appodeal. A show succeeds when the ad was shown before it closed.
    /// </summary>
    public class AppodealInterstitialAdsProvider : IAdsInterstitialProvider, IInterstitialAdListener
    {
        private bool shown;

        public AppodealInterstitialAdsProvider(IAppodealSettings settings)
        {
            Settings = settings;
        }

        public IAppodealSettings Settings { get; protected set; }

        public AdsAvailabilityState AvailabilityState { get; protected set; }

        public AdsViewState ViewState { get; protected set; }

        /// <summary>
        /// AppodealProvider has started the SDK already, so an ad may have loaded before this
        /// listener was set; the SDK is asked for it.
        /// </summary>
        public void Initialize()
        {
            AppodealCallbackResolver.Instance.InterstitialAdListener = this;
            AvailabilityState = Appodeal.isLoaded(Appodeal.INTERSTITIAL) ? AdsAvailabilityState.Loaded : AdsAvailabilityState.Loading;
            ViewState = AdsViewState.Hidden;
        }

        public ISyncOperation ShowInterstitial(Action<bool> responseCallback)
        {
            shown = false;
            return new AppodealShowScenarioItem(AdsKind.Interstitial, AdsEventType.HideComplite,
                    () => Appodeal.show(Appodeal.INTERSTITIAL),
                    () => shown,
                    responseCallback
                ).PlayAndReturnSelf();
        }

        public void onInterstitialLoaded()
        {
            AvailabilityState = AdsAvailabilityState.Loaded;
        }

        /// <summary>
        /// The SDK goes on caching by itself, so the kind stays loading.
        /// </summary>
        public void onInterstitialFailedToLoad()
        {
            AvailabilityState = AdsAvailabilityState.Loading;
        }

        public void onInterstitialShown()
        {
            shown = true;
            ViewState = AdsViewState.Showing;
        }

        /// <summary>
        /// The next ad is cached in place of the shown one, so the SDK is asked again.
        /// </summary>
        public void onInterstitialClosed()
        {
            ViewState = AdsViewState.Hidden;
            AvailabilityState = Appodeal.isLoaded(Appodeal.INTERSTITIAL) ? AdsAvailabilityState.Loaded : AdsAvailabilityState.Loading;
            GlobalEventManager.Instance.Raise(new AdsEvent(AdsProviderType.Appodeal, AdsKind.Interstitial, AdsEventType.HideComplite));
        }

        public void onInterstitialClicked()
        {
        }
    }
}
