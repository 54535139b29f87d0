/*
 * Serves ad requests for three kinds (banner, interstitial, rewarded) by forwarding each call to
 * the kind provider stored for that kind; a subclass names the provider type and supplies one
 * factory method per kind. SetAdsKindEnable is the only place kind providers are stored, so it has
 * to run for a kind before that kind's state queries or show and hide calls reach a real provider.
 * A forwarded call returns the kind provider's operation; a call for a kind without a provider
 * gets its callback invoked with false right away and receives null.
 */
using System;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl
{
    /// <summary>
    /// Provider that serves each ad kind through a kind provider of its own. A kind provider is
    /// created and initialized when its kind is first enabled, so until then the kind reports
    /// Undefined states and every show of it fails.
    /// </summary>
    public abstract class AdsProvider : IAdsProvider
    {
        /// <summary>
        /// Null until SetAdsKindEnable fills it; every getter and show or hide method tests this
        /// null to tell an enabled kind from one that never was.
        /// </summary>
        private IAdsBannerProvider bannerProvider;
        private IAdsInterstitialProvider interstitialProvider;
        private IAdsRewardedProvider rewardedProvider;

        /// <summary>
        /// Within this class it only tags the log lines, so messages from several providers can be
        /// told apart.
        /// </summary>
        public abstract AdsProviderType ProviderType { get; }

        public bool Initialized { get; protected set; }

        /// <summary>
        /// Called once per kind, from SetAdsKindEnable, after the subclass constructor has run.
        /// </summary>
        protected abstract IAdsBannerProvider createBannerProvider();
        /// <summary>
        /// Like createBannerProvider, this must return a non-null provider, because Initialize is
        /// called on the result straight away.
        /// </summary>
        protected abstract IAdsInterstitialProvider createInterstitialProvider();
        protected abstract IAdsRewardedProvider createRewardedProvider();

        /// <summary>
        /// Enabling a kind again keeps the kind provider it already has.
        /// </summary>
        public void SetAdsKindEnable(AdsKind adsKind)
        {
            // AdsKind.Undefined, or any value outside the three cases, creates nothing but still
            // reaches the log line below.
            switch (adsKind)
            {
                case AdsKind.Banner:
                {
                    // Creation and Initialize happen in the same call, so a provider is
                    // initialized before any later show call can reach it.
                    if (bannerProvider == null)
                    {
                        bannerProvider = createBannerProvider();
                        bannerProvider.Initialize();
                    }
                    break;
                }
                case AdsKind.Interstitial:
                {
                    if (interstitialProvider == null)
                    {
                        interstitialProvider = createInterstitialProvider();
                        interstitialProvider.Initialize();
                    }
                    break;
                }
                case AdsKind.Rewarded:
                {
                    if (rewardedProvider == null)
                    {
                        rewardedProvider = createRewardedProvider();
                        rewardedProvider.Initialize();
                    }
                    break;
                }
            }

            // Logged on every call, including repeated enables and unknown kinds, so the log shows
            // each request and not just the first creation.
            DebugController.Log(string.Format("#ads #{0} AdsProvider.SetAdsKindEnable(adsKind = {1})", ProviderType, adsKind));
        }

        /// <summary>
        /// Undefined comes back both for a kind never enabled and for a kind value that matches
        /// none of the cases.
        /// </summary>
        public AdsAvailabilityState GetAdsAvailabilityState(AdsKind adsKind)
        {
            switch (adsKind)
            {
                case AdsKind.Banner:
                {
                    return bannerProvider != null ? bannerProvider.AvailabilityState : AdsAvailabilityState.Undefined;
                }
                case AdsKind.Interstitial:
                {
                    return interstitialProvider != null ? interstitialProvider.AvailabilityState : AdsAvailabilityState.Undefined;
                }
                case AdsKind.Rewarded:
                {
                    return rewardedProvider != null ? rewardedProvider.AvailabilityState : AdsAvailabilityState.Undefined;
                }
            }

            return AdsAvailabilityState.Undefined;
        }

        /// <summary>
        /// Same pattern as GetAdsAvailabilityState: the stored provider's view state, or Undefined
        /// without one.
        /// </summary>
        public AdsViewState GetAdsViewState(AdsKind adsKind)
        {
            switch (adsKind)
            {
                case AdsKind.Banner:
                {
                    return bannerProvider != null ? bannerProvider.ViewState : AdsViewState.Undefined;
                }
                case AdsKind.Interstitial:
                {
                    return interstitialProvider != null ? interstitialProvider.ViewState : AdsViewState.Undefined;
                }
                case AdsKind.Rewarded:
                {
                    return rewardedProvider != null ? rewardedProvider.ViewState : AdsViewState.Undefined;
                }
            }

            return AdsViewState.Undefined;
        }

        /// <summary>
        /// A kind that was never enabled answers false at once and gives no operation to wait on.
        /// </summary>
        public ISyncOperation ShowRewardedAds(Action<bool> responseCallback)
        {
            if (rewardedProvider == null)
            {
                // The caller gets null, not an operation, so code that waits on the result must
                // check for null first.
                return cancel(AdsKind.Rewarded, responseCallback);
            }

            return rewardedProvider.ShowRewarded(responseCallback);
        }

        public ISyncOperation ShowInterstitialAds(Action<bool> responseCallback)
        {
            if (interstitialProvider == null)
            {
                return cancel(AdsKind.Interstitial, responseCallback);
            }

            return interstitialProvider.ShowInterstitial(responseCallback);
        }

        public ISyncOperation ShowBanner(Action<bool> responseCallback)
        {
            if (bannerProvider == null)
            {
                return cancel(AdsKind.Banner, responseCallback);
            }

            return bannerProvider.ShowBanner(responseCallback);
        }

        /// <summary>
        /// Hiding depends on the same banner provider as showing, so enabling Banner once covers
        /// both calls.
        /// </summary>
        public ISyncOperation HideBanner(Action<bool> responseCallback)
        {
            if (bannerProvider == null)
            {
                return cancel(AdsKind.Banner, responseCallback);
            }

            return bannerProvider.HideBanner(responseCallback);
        }

        /// <summary>
        /// The callback runs synchronously, before the method returns, and must not be null because
        /// it is invoked without a check.
        /// </summary>
        private ISyncOperation cancel(AdsKind adsKind, Action<bool> responseCallback)
        {
            DebugController.Log(string.Format("#ads #{0} AdsProvider - canceled - ads kind {1} is not enabled", ProviderType, adsKind));
            responseCallback(false);
            return null;
        }
    }
}
