/*
 * Connects Appodeal rewarded videos to the framework; setListener registers the instance with the
 * callback resolver. ShowRewarded clears the finished flag and plays a scenario item that
 * completes on an Appodeal Rewarded HideComplite event and reports the flag then. Only
 * onRewardedVideoFinished sets the flag, while onRewardedVideoShown just marks the view showing,
 * so a video closed early reports false.
 */
using System;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders;
using Assets.DravonexFramework.Scripts.Core.Ads.AdsProviders.DefaultImpl.AdsKindProviders;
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
    public class AppodealRewardedAdsProvider : AppodealAdsKindProvider, IAdsRewardedProvider, IRewardedVideoAdListener
    {
        /// <summary>
        /// Set by onRewardedVideoFinished and read when the completing event arrives; its value at
        /// that moment is the result of the show.
        /// </summary>
        private bool finished;

        public AppodealRewardedAdsProvider(IAppodealSettings settings) : base(settings)
        {
        }

        protected override int AdType
        {
            get { return Appodeal.REWARDED_VIDEO; }
        }

        protected override void setListener()
        {
            AppodealCallbackResolver.Instance.RewardedVideoAdListener = this;
        }

        public ISyncOperation ShowRewarded(Action<bool> responseCallback)
        {
            // Reset for each show; without this, one watched video would make every later show
            // succeed, even one closed early.
            finished = false;
            return new AppodealShowScenarioItem(AdsKind.Rewarded, AdsEventType.HideComplite,
                    () => Appodeal.show(AdType),
                    () => finished,
                    responseCallback
                ).PlayAndReturnSelf();
        }

        public void onRewardedVideoLoaded()
        {
            onLoaded();
        }

        public void onRewardedVideoFailedToLoad()
        {
            onFailedToLoad();
        }

        public void onRewardedVideoShown()
        {
            ViewState = AdsViewState.Showing;
        }

        public void onRewardedVideoFinished(int amount, string name)
        {
            // The reward amount and name are only logged; the caller learns nothing beyond
            // success.
            DebugController.Log(string.Format("#ads #{0} AppodealRewardedAdsProvider.onRewardedVideoFinished(amount = {1}, name = {2})", AdsProviderType.Appodeal, amount, name));
            finished = true;
        }

        public void onRewardedVideoClosed()
        {
            onClosed(AdsKind.Rewarded);
        }
    }
}
