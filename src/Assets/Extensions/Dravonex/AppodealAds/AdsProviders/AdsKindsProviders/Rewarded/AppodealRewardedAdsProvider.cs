using System;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.Extensions.Dravonex.AppodealAds.AdsProviders.CallbackResolver;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace Assets.Extensions.Dravonex.AppodealAds.AdsProviders.AdsKindsProviders.Rewarded
{
    /// <summary>
    /// Rewarded videos of Appodeal. A show succeeds only when the video was watched to the end
    /// before it closed.
    /// </summary>
    public class AppodealRewardedAdsProvider : IAdsRewardedProvider, IRewardedVideoAdListener
    {
        private bool finished;

        public AppodealRewardedAdsProvider(IAppodealSettings settings)
        {
            Settings = settings;
        }

        public IAppodealSettings Settings { get; protected set; }

        public AdsAvailabilityState AvailabilityState { get; protected set; }

        public AdsViewState ViewState { get; protected set; }

        /// <summary>
        /// AppodealProvider has started the SDK already, so a video may have loaded before this
        /// listener was set; the SDK is asked for it.
        /// </summary>
        public void Initialize()
        {
            AppodealCallbackResolver.Instance.RewardedVideoAdListener = this;
            AvailabilityState = Appodeal.isLoaded(Appodeal.REWARDED_VIDEO) ? AdsAvailabilityState.Loaded : AdsAvailabilityState.Loading;
            ViewState = AdsViewState.Hidden;
        }

        public ISyncOperation ShowRewarded(Action<bool> responseCallback)
        {
            finished = false;
            return new AppodealShowScenarioItem(AdsKind.Rewarded, AdsEventType.HideComplite,
                    () => Appodeal.show(Appodeal.REWARDED_VIDEO),
                    () => finished,
                    responseCallback
                ).PlayAndReturnSelf();
        }

        public void onRewardedVideoLoaded()
        {
            AvailabilityState = AdsAvailabilityState.Loaded;
        }

        /// <summary>
        /// The SDK goes on caching by itself, so the kind stays loading.
        /// </summary>
        public void onRewardedVideoFailedToLoad()
        {
            AvailabilityState = AdsAvailabilityState.Loading;
        }

        public void onRewardedVideoShown()
        {
            ViewState = AdsViewState.Showing;
        }

        public void onRewardedVideoFinished(int amount, string name)
        {
            DebugController.Log(string.Format("#ads #{0} AppodealRewardedAdsProvider.onRewardedVideoFinished(amount = {1}, name = {2})", AdsProviderType.Appodeal, amount, name));
            finished = true;
        }

        /// <summary>
        /// The next video is cached in place of the shown one, so the SDK is asked again.
        /// </summary>
        public void onRewardedVideoClosed()
        {
            ViewState = AdsViewState.Hidden;
            AvailabilityState = Appodeal.isLoaded(Appodeal.REWARDED_VIDEO) ? AdsAvailabilityState.Loaded : AdsAvailabilityState.Loading;
            GlobalEventManager.Instance.Raise(new AdsEvent(AdsProviderType.Appodeal, AdsKind.Rewarded, AdsEventType.HideComplite));
        }
    }
}
