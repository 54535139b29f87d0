/*
 * Counts ad shows per ad kind during a session and reports the three totals when the app pauses,
 * then starts counting again. Video-for-coins and video-for-revive events are sent at once.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs;
using Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics.Impl
{
    public class AdsAnalyticsAspect : AnalyticsModuleAspect
    {
        #region Data

        /// <summary>
        /// Maps each kind to its show count for the current session; a kind absent from the map
        /// counts as zero.
        /// </summary>
        private Dictionary<AdsKind, int> adsCount = new Dictionary<AdsKind, int>();
        
        #endregion
        #region Logic

        /// <summary>
        /// Recomputed on every read, so it reflects the server vars at that moment.
        /// </summary>
        protected string AbToken { get { return getAbTestToken(); } }

        #endregion
        #region AOP

        public override void onShowAds(AdsProviderType adsProvider, AdsKindExt adsKindExt)
        {
            // Folds extended kinds into plain ones before counting, so counts are kept per
            // AdsKind.
            var adsKind = AdsUtils.ConvertAdsKindFromExt(adsKindExt);
            if (!adsCount.ContainsKey(adsKind))
            {
                adsCount.Add(adsKind, 1);
            }
            else
            {
                adsCount[adsKind]++;
            }
        }

        public override void onAdsForCoins()
        {
            AnalyticsEvents.Ads.SendAdsVideoForCoinsEvent(AbToken);
        }
        
        public override void onAdsForRevive()
        {
            AnalyticsEvents.Ads.SendAdsVideoForReviveEvent(AbToken);
        }
        
        /// <summary>
        /// Only a pause, not a resume, sends and clears. Example: 2 banners and 1 rewarded since
        /// the last pause send 2, 0 and 1, with interstitial reported as 0 instead of skipped.
        /// </summary>
        public override void onApplicationPause(bool pause)
        {
            if (pause)
            {
                var bannerCount = adsCount.ContainsKey(AdsKind.Banner) ? adsCount[AdsKind.Banner] : 0;
                var interstitialCount = adsCount.ContainsKey(AdsKind.Interstitial) ? adsCount[AdsKind.Interstitial] : 0;
                var rewardedCount = adsCount.ContainsKey(AdsKind.Rewarded) ? adsCount[AdsKind.Rewarded] : 0;
                
                AnalyticsEvents.Ads.SendAdsKindShowPerSessionEvent(AbToken, AdsKind.Banner, bannerCount);
                AnalyticsEvents.Ads.SendAdsKindShowPerSessionEvent(AbToken, AdsKind.Interstitial, interstitialCount);
                AnalyticsEvents.Ads.SendAdsKindShowPerSessionEvent(AbToken, AdsKind.Rewarded, rewardedCount);
                // Clearing makes the next pause report only shows that happen after this one.
                adsCount.Clear();
            }
        }
        
        #endregion
    }
}
