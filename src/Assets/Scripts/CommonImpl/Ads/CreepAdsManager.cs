/*
 * Game-side ads manager built on AdsManager. The interstitial, app-launch and rewarded show
 * methods ask AdsSelectionStrategy for a provider and pass it to the base show overloads. They
 * wrap the caller's callback so that a successful show advances that kind's rotation before the
 * result is forwarded. Banner show and hide are queued as requests in an AdsRequestManager, which
 * is pumped from Update. init ties AdsEnable to the current player's AdsRemoved flag and
 * subscribes to player changes and provider responses. Each Show or ShowHide response is turned
 * into a ShowAds analytics advice.
 */
using System;
using DravonexFramework;
using Assets.Scripts.CommonImpl.Ads.AdsRequests;
using Assets.Scripts.CommonImpl.Ads.AdsRequests.Impl;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Players;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

namespace Assets.Scripts.CommonImpl.Ads {
    public class CreepAdsManager : AdsManager<CreepAdsManager> {
        /// <summary>
        /// Owns the banner show and hide requests; it advances only when Update calls it.
        /// </summary>
        private AdsRequestManager requestManager = new AdsRequestManager();

        /// <summary>
        /// Set to the inverse of the current player's AdsRemoved, at init and again on each player
        /// change; this class never reads it.
        /// </summary>
        public bool AdsEnable { get; set; }

        /// <summary>
        /// Reset to Undefined in init; nothing in this class assigns it afterwards.
        /// </summary>
        public AdsProviderType ShowedBannerProvider { get; set; }

        /// <summary>
        /// Reads the current player first, then subscribes, so AdsEnable is correct before the
        /// first change notification arrives.
        /// </summary>
        protected override void init() {
            AdsEnable = !Singleton<CreepPlayerManager>.Instance.CurrentPlayer.AdsRemoved;
            ShowedBannerProvider = AdsProviderType.Undefined;
            Singleton<CreepPlayerManager>.Instance.OnPlayerChanged += onPlayerChanged;
            OnProviderResponse += onProviderResponse;
        }

        /// <summary>
        /// The playerDataChanged argument is ignored; the flag is recomputed from whichever player
        /// is current.
        /// </summary>
        private void onPlayerChanged(bool playerDataChanged) {
            AdsEnable = !Singleton<CreepPlayerManager>.Instance.CurrentPlayer.AdsRemoved;
        }

        /// <summary>
        /// Analytics run before logging, for every provider response.
        /// </summary>
        private void onProviderResponse(AdsProviderType providerType, AdsKind adsKind, ProviderResponseType responseType, bool success) {
            processShowAdsAnalytics(providerType, adsKind, responseType, success);
            DebugController.Log(string.Format("#ads #{0} DpAdsManager.onProviderResponse(providerType = {1}, adsKind = {2}, responseType = {3}, success = {4})", providerType, providerType, adsKind, responseType, success));
        }

        private void Update() {
            requestManager.Update();
        }

        /// <summary>
        /// With no ready provider, the callback gets false right away, and null is returned instead
        /// of an operation.
        /// </summary>
        public ISyncOperation ShowRewardedAds(Action<bool> responseCallback = null) {
            AdsProviderType providerType = AdsSelectionStrategy.Instance.GetSelectedRewardedType();
            if (AdsProviderType.Undefined == providerType) {
                if (responseCallback != null) {
                    responseCallback(false);
                }
                return null;
            }
            // On success the rotation advances before responseCallback runs, so code in the
            // callback already sees the next item selected.
            return ShowRewardedAds(providerType, delegate(bool success) {
                if (success) {
                    AdsSelectionStrategy.Instance.SelectNextRewardedType();
                }
                if (responseCallback != null) {
                    responseCallback(success);
                }
            });
        }

        public ISyncOperation ShowInterstitialAds(Action<bool> responseCallback = null) {
            // Returns the first ready provider of the current interstitial item, or Undefined if
            // none is ready.
            AdsProviderType providerType = AdsSelectionStrategy.Instance.GetSelectedIntestitialType();
            if (AdsProviderType.Undefined == providerType) {
                DebugController.Log(string.Format("#ads Warning! DpAdsManager.ShowInterstitialAds() - selected provider is null"));
                if (responseCallback != null) {
                    responseCallback(false);
                }
                return null;
            }
            DebugController.Log(string.Format("#ads DpAdsManager.ShowInterstitialAds() - start show : providerType = {0} ", providerType));
            // Same wrapping as for rewarded: advance the rotation on success, then forward the
            // result.
            return ShowInterstitialAds(providerType, delegate(bool success) {
                DebugController.Log(string.Format("#ads DpAdsManager.ShowInterstitialAds() - complite show : providerType = {0}, success = {1} ", providerType, success));
                if (success) {
                    AdsSelectionStrategy.Instance.SelectNextIntestitialType();
                }
                if (responseCallback != null) {
                    responseCallback(success);
                }
            });
        }

        public ISyncOperation ShowAppLunchInterstitialAds(Action<bool> responseCallback = null) {
            // Unlike ShowInterstitialAds, the chosen provider is passed on even when it is
            // Undefined, with no early return. The log text in the callback below reuses the
            // ShowInterstitialAds name.
            AdsProviderType providerType = AdsSelectionStrategy.Instance.GetSelectedAppLunchIntestitialType();
            DebugController.Log(string.Format("#ads DpAdsManager.ShowAppLunchInterstitialAds() - start show : providerType = {0} ", providerType));
            // Uses the base interstitial show path but advances the separate app-launch rotation
            // on success.
            return ShowInterstitialAds(providerType, delegate(bool success) {
                DebugController.Log(string.Format("#ads DpAdsManager.ShowInterstitialAds() - complite show : providerType = {0}, success = {1} ", providerType, success));
                if (success) {
                    AdsSelectionStrategy.Instance.SelectNextAppLunchIntestitialType();
                }
                if (responseCallback != null) {
                    responseCallback(success);
                }
            });
        }

        public ISyncOperation ShowBannerAds(Action<bool> responseCallback = null) {
            // Banner display does not consult AdsSelectionStrategy here; the request object
            // carries the callback.
            ShowBannerAdsRequest request = new ShowBannerAdsRequest(responseCallback);
            requestManager.Process(request);
            // Callers can wait on the returned operation until the queued request finishes.
            return new AdsRequestWaitOperation(request);
        }

        public ISyncOperation HideBannerAds(Action<bool> responseCallback = null) {
            // Queued through the same request manager as show requests.
            HideBannerAdsRequest request = new HideBannerAdsRequest(responseCallback);
            requestManager.Process(request);
            return new AdsRequestWaitOperation(request);
        }

        private void processShowAdsAnalytics(AdsProviderType providerType, AdsKind adsKind, ProviderResponseType responseType, bool success) {
            // Only Show and ShowHide responses are reported; every other response type is ignored.
            if (responseType == ProviderResponseType.Show || responseType == ProviderResponseType.ShowHide) {
                switch (adsKind) {
                    case AdsKind.Interstitial:
                        // Interstitial shows are reported whether or not they succeeded.
                        CreepAOP.Instance.Advice(CreepJoinPoint.ShowAds, providerType, AdsKindExt.Interstitial);
                        break;
                    case AdsKind.Rewarded:
                        // A rewarded show that did not succeed is reported as RewardedFailed.
                        CreepAOP.Instance.Advice(CreepJoinPoint.ShowAds, providerType, success ? AdsKindExt.RewardedComplete : AdsKindExt.RewardedFailed);
                        break;
                    case AdsKind.Banner:
                        // Banner shows are reported whether or not they succeeded.
                        CreepAOP.Instance.Advice(CreepJoinPoint.ShowAds, providerType, AdsKindExt.Banner);
                        

                        break;
                }
            }
        }
    }
}
