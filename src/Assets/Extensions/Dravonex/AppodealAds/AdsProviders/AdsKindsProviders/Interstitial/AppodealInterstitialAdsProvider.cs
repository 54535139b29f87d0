/*
 * Connects Appodeal interstitials to the framework; setListener registers the instance with the
 * callback resolver, which then drives it. ShowInterstitial clears the shown flag and plays a
 * scenario item that completes on an Appodeal Interstitial HideComplite event and reports the flag
 * at that moment. A close with no onInterstitialShown before it reports false.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders.Interstitial
{
    /// <summary>
    /// Interstitials of Appodeal. A show succeeds when the ad was shown before it closed.
    /// </summary>
    public class AppodealInterstitialAdsProvider : AppodealAdsKindProvider, IAdsInterstitialProvider, IInterstitialAdListener
    {
        /// <summary>
        /// Shared between a show and the SDK callbacks: it is reset by each ShowInterstitial and
        /// set by onInterstitialShown.
        /// </summary>
        private bool shown;

        public AppodealInterstitialAdsProvider(IAppodealSettings settings) : base(settings)
        {
        }

        protected override int AdType
        {
            get { return Appodeal.INTERSTITIAL; }
        }

        protected override void setListener()
        {
            AppodealCallbackResolver.Instance.InterstitialAdListener = this;
        }

        public ISyncOperation ShowInterstitial(Action<bool> responseCallback)
        {
            // Cleared first so that a flag left over from an earlier show can't make this show
            // succeed.
            shown = false;
            return new AppodealShowScenarioItem(AdsKind.Interstitial, AdsEventType.HideComplite,
                    () => Appodeal.show(AdType),
                    () => shown,
                    responseCallback
                ).PlayAndReturnSelf();
        }

        public void onInterstitialLoaded()
        {
            onLoaded();
        }

        public void onInterstitialFailedToLoad()
        {
            onFailedToLoad();
        }

        public void onInterstitialShown()
        {
            shown = true;
            ViewState = AdsViewState.Showing;
        }

        public void onInterstitialClosed()
        {
            onClosed(AdsKind.Interstitial);
        }

        public void onInterstitialClicked()
        {
        }
    }
}
