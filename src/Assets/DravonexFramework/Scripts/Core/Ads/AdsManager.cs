/*
 * Coordinates ad display across providers, as a Singleton over the concrete subclass type. Init
 * takes a provider from each platform plugin that is an ads plugin, then calls the subclass's
 * init. Each public Show/Hide call checks that the provider is registered and that the scenario
 * for its ad kind is idle. It then starts a SyncScenario whose coroutine asks the provider, waits
 * for the provider's operation and reports the result; banner show and hide share one scenario.
 * Provider answers are also sent out through OnProviderResponse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Events;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.Helpers;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Plugins;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Ads
{
    public abstract class AdsManager<T> : Singleton<T> where T : AdsManager<T>
    {
        /// <summary>
        /// Raised after the caller's own callback, for every provider response routed through
        /// showRewarded, showInterstitial, showBanner or hideBanner.
        /// </summary>
        public event ProviderResponseDelegate OnProviderResponse;

        /// <summary>
        /// Holds the running scenario for each ad kind. Each accepted public call replaces one, and
        /// while it is not complete, further calls for that kind are rejected.
        /// </summary>
        protected SyncScenario bannerScenario;
        protected SyncScenario ineterstitialScenario;
        protected SyncScenario rewardedScenario;

        /// <summary>
        /// Keyed by provider type, with one provider per type; the first one registered wins.
        /// </summary>
        protected readonly Dictionary<AdsProviderType, IAdsProvider> providers = new Dictionary<AdsProviderType, IAdsProvider>();

        /// <summary>
        /// Called at the end of Init, after every plugin provider is registered, so a subclass can
        /// configure its enabled providers here.
        /// </summary>
        protected abstract void init();
        /// <summary>
        /// Maps each ad kind to the registered providers last passed to SetEnabledProviders.
        /// </summary>
        protected Dictionary<AdsKind, HashSet<AdsProviderType>> enabledProviders = new Dictionary<AdsKind, HashSet<AdsProviderType>>();

        protected sealed override void Init(GameObject root)
        {
            PlatformConfiguration platformConfiguration = PlatformSettings.Instance.Configuration;

            // Plugins that are not IAdsPlugin are skipped. A plugin that returns a null provider
            // is only logged.
            foreach (IPlugin plugin in platformConfiguration.Plugins)
            {
                IAdsPlugin adsPlugin = plugin as IAdsPlugin;
                if (adsPlugin != null)
                {
                    IAdsProvider provider = adsPlugin.CreateAdsProvider();

                    DebugController.Log(string.Format("#ads Error! AdsManager.Init() - register ads plugin : pluginId = {0}, provider {1}", adsPlugin.Identifier, provider != null ? "created" : "is null"));

                    if (provider != null)
                    {
                        RegisterAdsProvider(provider);
                    }
                }
            }
            init();
        }

        public void RegisterAdsProvider(IAdsProvider provider)
        {
            // A second provider with the same ProviderType is logged and dropped, and the first
            // one stays in place.
            if (!providers.ContainsKey(provider.ProviderType))
            {
                providers.Add(provider.ProviderType, provider);
            }
            else
            {
                DebugController.LogError(string.Format("#ads Error! AdsManager.RegisterAdsProvider(providerType = {0}) - provider duplicate", provider.ProviderType));
            }
        }

        /// <summary>
        /// Replaces the enabled set for adsKind with a new one that holds only registered
        /// providers, and calls SetAdsKindEnable on each of them. For example, passing {A, B} when
        /// only A is registered enables A, logs B, and stores {A}. Providers left out of the new
        /// set get no call here, and a null providersSet throws in the foreach.
        /// </summary>
        public void SetEnabledProviders(AdsKind adsKind, HashSet<AdsProviderType> providersSet)
        {
            if (!enabledProviders.ContainsKey(adsKind))
            {
                enabledProviders.Add(adsKind, null);
            }

            // A new set is made on every call, so earlier entries for this kind do not carry over.
            enabledProviders[adsKind] = new HashSet<AdsProviderType>();

            foreach (AdsProviderType providerType in providersSet)
            {
                if (providers.ContainsKey(providerType))
                {
                    providers[providerType].SetAdsKindEnable(adsKind);
                    enabledProviders[adsKind].Add(providerType);
                }
                else
                {
                    DebugController.LogError(string.Format("#ads Error! AdsManager.SetEnabledProviders(providerType = {0}) - provider not supported", providerType));
                }
            }

            DebugController.Log(string.Format("#ads AdsManager.SetEnabledProviders(adsKind = {0}) - enabled providers : {1}", adsKind, ListHelper.ToString(", ", enabledProviders[adsKind].ToList())));
        }

        #region State machines logic

        /// <summary>
        /// Undefined means the provider type is not registered; otherwise the provider's own state
        /// is returned.
        /// </summary>
        public AdsAvailabilityState GetAdsAvailabilityState(AdsKind adsKind, AdsProviderType providerType)
        {
            if (providers.ContainsKey(providerType))
            {
                return providers[providerType].GetAdsAvailabilityState(adsKind);
            }

            return AdsAvailabilityState.Undefined;
        }

        public AdsViewState GetAdsViewState(AdsKind adsKind, AdsProviderType providerType)
        {
            if (providers.ContainsKey(providerType))
            {
                return providers[providerType].GetAdsViewState(adsKind);
            }

            return AdsViewState.Undefined;
        }

        public bool IsReadyToShow(AdsKind adsKind, AdsProviderType providerType)
        {
            // Ready only when the provider is registered, no scenario for this kind is running,
            // the ad is Loaded and the view is Hidden. Any other combination gives false.
            if (providers.ContainsKey(providerType) && !IsAdsKindBusy(adsKind))
            {
                AdsAvailabilityState availabilityState = providers[providerType].GetAdsAvailabilityState(adsKind);
                AdsViewState viewState = providers[providerType].GetAdsViewState(adsKind);

                return availabilityState == AdsAvailabilityState.Loaded && AdsViewState.Hidden == viewState;
            }

            return false;
        }

        public bool IsAdsKindBusy(AdsKind adsKind)
        {
            // Kinds with no case here are never reported as busy.
            switch (adsKind)
            {
                case AdsKind.Banner:
                {
                    return !SyncScenario.IsComplete(bannerScenario);
                }
                case AdsKind.Interstitial:
                {
                    return !SyncScenario.IsComplete(ineterstitialScenario);
                }
                case AdsKind.Rewarded:
                {
                    return !SyncScenario.IsComplete(rewardedScenario);
                }
            }

            return false;
        }
        #endregion

        #region Public API
        /// <summary>
        /// Returns the started scenario so callers can wait on it, or null when the request is
        /// rejected. On rejection, responseCallback gets false before this returns; on success, the
        /// coroutine calls it later.
        /// </summary>
        public virtual ISyncOperation ShowRewardedAds(AdsProviderType providerType, Action<bool> responseCallback)
        {
            if (!providers.ContainsKey(providerType))
            {
                // Undefined is the expected "no provider" value, so it fails silently without a log
                // entry.
                if (providerType != AdsProviderType.Undefined)
                {
                    DebugController.Log(string.Format("#ads #{0} AdsManager.ShowRewardedAds(providerType = {1}) - canceled - provider not supported", providerType, providerType));
                }
                responseCallback(false);
                return null;
            }

            // Only one rewarded show runs at a time, so a second request made while the first is
            // in progress fails at once with false.
            if (!SyncScenario.IsComplete(rewardedScenario))
            {
                DebugController.Log(string.Format("#ads #{0} AdsManager.ShowRewardedAds(providerType = {1}) - canceled - ads kind scenario busy", providerType, providerType));
                responseCallback(false);
                return null;
            }

            DebugController.Log(string.Format("#ads #{0} AdsManager.ShowRewardedAds(providerType = {1}) - start operation", providerType, providerType));

            // The scenario is stored before returning, so IsAdsKindBusy and later calls see the
            // rewarded kind as busy until it completes.
            rewardedScenario = SyncScenario.Play(new SyncScenario(
                    new LazyCoroutineScenarioItem(() => showRewardedAdsCoroutine(providerType, responseCallback), true)
                ));

            return rewardedScenario;
        }

        /// <summary>
        /// Same gate and flow as ShowRewardedAds, but tracked on the interstitial scenario, so
        /// interstitial and rewarded requests do not block each other.
        /// </summary>
        public virtual ISyncOperation ShowInterstitialAds(AdsProviderType providerType, Action<bool> responseCallback)
        {
            if (!providers.ContainsKey(providerType))
            {
                if (providerType != AdsProviderType.Undefined)
                {
                    DebugController.Log(string.Format("#ads #{0} AdsManager.ShowInterstitialAds(providerType = {1}) - canceled - provider not supported", providerType, providerType));
                }
                responseCallback(false);
                return null;
            }

            if (!SyncScenario.IsComplete(ineterstitialScenario))
            {
                DebugController.Log(string.Format("#ads #{0} AdsManager.ShowInterstitialAds(providerType = {1}) - canceled - ads kind scenario busy", providerType, providerType));
                responseCallback(false);
                return null;
            }

            DebugController.Log(string.Format("#ads #{0} AdsManager.ShowInterstitialAds(providerType = {1}) - start operation", providerType, providerType));

            ineterstitialScenario = SyncScenario.Play(new SyncScenario(
                    new LazyCoroutineScenarioItem(() => showInterstitialAdsCoroutine(providerType, responseCallback), true)
                ));

            return ineterstitialScenario;
        }

        /// <summary>
        /// A hide requested while this show is still running is rejected with false, and the same
        /// holds the other way round.
        /// </summary>
        public virtual ISyncOperation ShowBannerAds(AdsProviderType providerType, Action<bool> responseCallback)
        {
            if (!providers.ContainsKey(providerType))
            {
                if (providerType != AdsProviderType.Undefined)
                {
                    DebugController.Log(string.Format("#ads #{0} AdsManager.ShowBannerAds(providerType = {1}) - canceled - provider not supported", providerType, providerType));
                }
                responseCallback(false);
                return null;
            }

            if (!SyncScenario.IsComplete(bannerScenario))
            {
                DebugController.Log(string.Format("#ads #{0} AdsManager.ShowBannerAds(providerType = {1}) - canceled - ads kind scenario busy", providerType, providerType));
                responseCallback(false);
                return null;
            }

            DebugController.Log(string.Format("#ads #{0} AdsManager.ShowBannerAds(providerType = {1}) - start operation", providerType, providerType));

            bannerScenario = SyncScenario.Play(new SyncScenario(
                    new LazyCoroutineScenarioItem(() => showBannerAdsCoroutine(providerType, responseCallback), true)
                ));

            return bannerScenario;
        }

        public virtual ISyncOperation HideBannerAds(AdsProviderType providerType, Action<bool> responseCallback)
        {
            if (!providers.ContainsKey(providerType))
            {
                if (providerType != AdsProviderType.Undefined)
                {
                    DebugController.Log(string.Format("#ads #{0} AdsManager.HideBannerAds(providerType = {1}) - canceled - provider not supported", providerType, providerType));
                }
                responseCallback(false);
                return null;
            }

            if (!SyncScenario.IsComplete(bannerScenario))
            {
                DebugController.Log(string.Format("#ads #{0} AdsManager.HideBannerAds(providerType = {1}) - canceled - ads kind scenario busy", providerType, providerType));
                responseCallback(false);
                return null;
            }

            DebugController.Log(string.Format("#ads #{0} AdsManager.HideBannerAds(providerType = {1}) - start operation", providerType, providerType));

            bannerScenario = SyncScenario.Play(new SyncScenario(
                    new LazyCoroutineScenarioItem(() => hideBannerAdsCoroutine(providerType, responseCallback), true)
                ));

            return bannerScenario;
        }
        #endregion

        #region Operations
        /// <summary>
        /// Blocks the UI and silences music while the ad runs and waits for the provider's
        /// operation. Then it restores the saved volume, unblocks the UI and reports the result.
        /// </summary>
        private IEnumerator showRewardedAdsCoroutine(AdsProviderType providerType, Action<bool> responseCallback)
        {
            bool result = false;
            bool responseReceived = false;

            // This BlockUI is paired with the UnblockUI at the end of the coroutine.
            Singleton<InteractiveUIManager>.Instance.BlockUI();

            IDravonexMusicAudio audio = IoCContainer.GetInstance<IDravonexMusicAudio>();
            // The previous volume is saved so it can be restored after the ad; with no music
            // service registered, nothing is changed.
            float v = audio != null ? audio.VolumeAdjusting : 0;
            if (audio != null)
            {
                audio.VolumeAdjusting = 0;
            }
            
            // WaitOperations waits on the ISyncOperation that the provider returns. The lambda
            // only records the outcome; the caller's callback runs below once the wait ends.
            yield return Singleton<SyncCode>.Instance.WaitOperations(
                showRewarded(providerType, (bool success) =>
                {
                    result = success;
                    responseReceived = true;
                })
            );

            // If the operation finished and the provider never called back, result stays false and
            // the caller is told false.
            if (!responseReceived)
            {
                DebugController.Log(string.Format("Error! #ads #{0} AdsManager.{1}(providerType = {2}) - RESPONSE NOT RECEIVED !!!", providerType, "showRewardedAdsCoroutine", providerType));
            }

            // The volume is restored before responseCallback runs, so the caller sees the original
            // volume.
            if (audio != null)
            {
                audio.VolumeAdjusting = v;
            }

            Singleton<InteractiveUIManager>.Instance.UnblockUI();
            responseCallback(result);
        }

        /// <summary>
        /// Same sequence as the rewarded coroutine: block the UI, mute music, wait, restore,
        /// unblock, report.
        /// </summary>
        private IEnumerator showInterstitialAdsCoroutine(AdsProviderType providerType, Action<bool> responseCallback)
        {
            bool result = false;
            bool responseReceived = false;

            Singleton<InteractiveUIManager>.Instance.BlockUI();

            IDravonexMusicAudio audio = IoCContainer.GetInstance<IDravonexMusicAudio>();
            float v = audio != null ? audio.VolumeAdjusting : 0;
            if (audio != null)
            {
                audio.VolumeAdjusting = 0;
            }

            yield return Singleton<SyncCode>.Instance.WaitOperations(
                showInterstitial(providerType, (bool success) =>
                {
                    result = success;
                    responseReceived = true;
                })
            );

            if (!responseReceived)
            {
                DebugController.Log(string.Format("Error! #ads #{0} AdsManager.{1}(providerType = {2}) - RESPONSE NOT RECEIVED !!!", providerType, "showInterstitialAdsCoroutine", providerType));
            }

            if (audio != null)
            {
                audio.VolumeAdjusting = v;
            }
                Singleton<InteractiveUIManager>.Instance.UnblockUI();
            responseCallback(result);
        }

        /// <summary>
        /// Banner flow with no UI blocking and no volume change: it only waits for the provider and
        /// passes on the result, which is false if no response came.
        /// </summary>
        private IEnumerator showBannerAdsCoroutine(AdsProviderType providerType, Action<bool> responseCallback)
        {
            bool result = false;
            bool responseReceived = false;
            
            yield return Singleton<SyncCode>.Instance.WaitOperations(
                showBanner(providerType, (bool success) =>
                {
                    result = success;
                    responseReceived = true;
                })
            );

            if (!responseReceived)
            {
                DebugController.Log(string.Format("Error! #ads #{0} AdsManager.{1}(providerType = {2}) - RESPONSE NOT RECEIVED !!!", providerType, "showBannerCoroutine", providerType));
            }

            responseCallback(result);
        }

        /// <summary>
        /// Mirrors showBannerAdsCoroutine, but calls the provider's HideBanner instead.
        /// </summary>
        private IEnumerator hideBannerAdsCoroutine(AdsProviderType providerType, Action<bool> responseCallback)
        {
            bool result = false;
            bool responseReceived = false;

            yield return Singleton<SyncCode>.Instance.WaitOperations(
                hideBanner(providerType, (bool success) =>
                {
                    result = success;
                    responseReceived = true;
                })
            );

            if (!responseReceived)
            {
                DebugController.Log(string.Format("Error! #ads #{0} AdsManager.{1}(providerType = {2}) - RESPONSE NOT RECEIVED !!!", providerType, "hideBannerCoroutine", providerType));
            }

            responseCallback(result);
        }
        #endregion

        /// <summary>
        /// Indexes providers directly, so providerType must be registered; the public entry points
        /// check this first. The wrapper calls responseCallback before it raises OnProviderResponse
        /// with ShowHide.
        /// </summary>
        protected ISyncOperation showRewarded(AdsProviderType providerType, Action<bool> responseCallback)
        {
            return providers[providerType].ShowRewardedAds(
                (bool success) =>
                {
                    responseCallback(success);

                    if (OnProviderResponse != null)
                        OnProviderResponse(providerType, AdsKind.Rewarded, ProviderResponseType.ShowHide, success);
                });
        }

        /// <summary>
        /// Same wrapping as showRewarded, reported as Interstitial with ShowHide.
        /// </summary>
        protected ISyncOperation showInterstitial(AdsProviderType providerType, Action<bool> responseCallback)
        {
            return providers[providerType].ShowInterstitialAds(
                (bool success) =>
                {
                    responseCallback(success);

                    if (OnProviderResponse != null)
                        OnProviderResponse(providerType, AdsKind.Interstitial, ProviderResponseType.ShowHide, success);
                });
        }

        /// <summary>
        /// A banner show is reported with the Show response type, kept apart from Hide, while the
        /// full-screen kinds use ShowHide.
        /// </summary>
        protected ISyncOperation showBanner(AdsProviderType providerType, Action<bool> responseCallback)
        {
            return providers[providerType].ShowBanner(
                (bool success) =>
                {
                    responseCallback(success);

                    if (OnProviderResponse != null)
                        OnProviderResponse(providerType, AdsKind.Banner, ProviderResponseType.Show, success);
                });
        }

        /// <summary>
        /// Reports with the Hide response type after banerClosedCallback runs; providerType must be
        /// registered.
        /// </summary>
        protected ISyncOperation hideBanner(AdsProviderType providerType, Action<bool> banerClosedCallback)
        {
            return providers[providerType].HideBanner(
                (bool success) =>
                {
                    banerClosedCallback(success);

                    if (OnProviderResponse != null)
                        OnProviderResponse(providerType, AdsKind.Banner, ProviderResponseType.Hide, success);
                });
        }
    }
}
