/*
 * Decides when to show interstitial ads and keeps the counters that decision depends on. Game
 * starts raise a per-session game count, and game updates add to a play time stored on the device
 * file. Each show request must pass connection, once-per-game and placement checks before a
 * constraint set built at registration is evaluated against the session, daily and play-time
 * counters. A request that passes raises the counters, resets the play time and plays a show
 * scenario. On app launch, the daily count is reset when a new UTC day has begun, and a launch ad
 * can be played.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.AOP.Impl;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Extensions.Dravonex;
using Assets.Scripts.Common.Criterions;
using Assets.Scripts.Common.Criterions.Constraints;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Datas.NonRetentive;
using Assets.Scripts.Common.Datas.ServerVars;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads;
using Assets.Scripts.CommonImpl.Ads;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.InterstitialAds {
    public class AdsInterstitialAspect : CreepAopAspect {
        /// <summary>
        /// Interstitials shown in this session; it starts at zero in OnRegister and is read by the
        /// session limit constraint.
        /// </summary>
        private int showsPerSession;
        /// <summary>
        /// Games started in this session, counted in onGameStart and read by the before-show and
        /// step constraints.
        /// </summary>
        private int gamesPerSession;
        private ConstraintsCriterion showCriterion;

        /// <summary>
        /// The latest show scenario, passed back into SyncScenario.Play on the next show and
        /// reported in the lock log.
        /// </summary>
        private SyncScenario showScenario;

        public AdsInterstitialAspect() { }

        /// <summary>
        /// Deferred mode, switched on in OnRegister, stays on until the AllServerVarsLoaded join
        /// point arrives here; the hooks below read the server-provided monetization config.
        /// </summary>
        protected override void onRuntimeAdviceEvent(CreepJoinPoint joinPoint, params object[] args) {
            if (joinPoint == CreepJoinPoint.AllServerVarsLoaded) {
                SetDeferredProcessMode(false);
            }
        }

        public override void OnRegister() {
            SetDeferredProcessMode(true);

            // The counters are reset on each registration, so the session limits count from the
            // moment this aspect is registered.
            showsPerSession = 0;
            gamesPerSession = 0;

            // Each constraint reads both its value and its limit through lambdas, so every check
            // sees the current counters and config rather than values captured at registration.
            showCriterion = new ConstraintsCriterion(
                    new List<IConstraint> {
                            new LessThanIntConstraint(
                                    () => showsPerSession,
                                    () => MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.SessionSetsCountLimit - 1,
                                    true,
                                    "#ads AdsInterstitialAspect.onTryShowAdsInterstitial(sets_cretarion)2"
                                ),
                            new LessThanIntConstraint(
                                    () => DeviceFileSingleton.Instance.Ads.SetsPerDay,
                                    () => MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.DaySetsCountLimit - 1,
                                    true,
                                    "#ads AdsInterstitialAspect.onTryShowAdsInterstitial(sets_cretarion)3"
                                ),
                            new SessionSetsCountBeforeShowConstraint(
                                    () => MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.GameSetsAdsShowCriterionConfig.SessionSetsCountBeforeShow,
                                    () => MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.GameSetsAdsShowCriterionConfig.SessionSetsCountBeforeShowInFirstSession,
                                    () => Singleton<CreepPlayerManager>.Instance.CurrentPlayer.FirstApplicationSession,
                                    () => gamesPerSession,
                                    true,
                                    "#ads AdsInterstitialAspect.onTryShowAdsInterstitial(sets_cretarion)1"
                                ),
                            new SessionSetsStepConstraint(
                                    () => gamesPerSession,
                                    () => MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.GameSetsAdsShowCriterionConfig.SessionSetsStep,

                                    () => Singleton<CreepPlayerManager>.Instance.CurrentPlayer.FirstApplicationSession,
                                    () => MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.GameSetsAdsShowCriterionConfig.SessionSetsCountBeforeShow,
                                    () => MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.GameSetsAdsShowCriterionConfig.SessionSetsCountBeforeShowInFirstSession,
                                    true,
                                    "#ads AdsInterstitialAspect.onTryShowAdsInterstitial(sets_cretarion)4"
                                ),
                            new MoreThanIntConstraint(
                                    () => (int) DeviceFileSingleton.Instance.Ads.GamePlayDuration,
                                    () => MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.GameTimeAdsShowCriterionValue,
                                    true,
                                    "#ads AdsInterstitialAspect.onTryShowAdsInterstitial(time_cretarion)3"
                                )
                        }
                );
        }

        public override void onApplicationLaunch(bool firstLaunch) {
            // This is skipped on first launch. On later launches the daily show count is zeroed
            // when its stored date differs from today's UTC date, and the stored date is moved to
            // now.
            if (!firstLaunch) {
                if (DeviceFileSingleton.Instance.Ads.SetsPerDayDataTime.Date != DateTime.UtcNow.Date) {
                    DeviceFileSingleton.Instance.Ads.SetsPerDay = 0;
                    DeviceFileSingleton.Instance.Ads.SetsPerDayDataTime = DateTime.UtcNow;
                }
            }

            AdsShowStrategyConfig adsShowConfig = MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig;

            if (adsShowConfig.ShowOnAppLaunch) {
                // A launch ad needs ShowOnAppLaunch, and on first launch it also needs
                // ShowOnFirstAppLaunch.
                if (!firstLaunch || adsShowConfig.ShowOnFirstAppLaunch) {
                    showScenario = SyncScenario.Play(
                            showScenario, 
                            () => new SyncScenario(
                                    new ActionScenarioItem(() => Singleton<CreepAdsManager>.Instance.ShowAppLunchInterstitialAds())
                                )
                        );
                }
            }
        }

        public override void onGameStart() {
            // Clearing the flag lets the next game show one interstitial. Incrementing the count
            // here means a started game already counts toward the session constraints.
            Singleton<GameSessionDataSingleton>.Instance.GameSetInterstitialShowed = false;
            gamesPerSession++;
        }

        public override void onGameUpdate(GameController gameplay) {
            // Adds the frame time in seconds. The sum persists on the device file across sessions,
            // is cut to an int for the play-time constraint, and is zeroed on each show.
            DeviceFileSingleton.Instance.Ads.GamePlayDuration += UnityEngine.Time.deltaTime;
        }

        public override void onTryShowAdsInterstitial(InterstitialAdsShowPosition showPosition) {
            AdsShowStrategyConfig adsShowConfig = MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig;

            // Any one of these blocks the request before the constraints are checked: no
            // connection, an interstitial already shown this game, or a request from a position
            // other than the configured one.
            if (!ArgoHelper.IsInternetConnected()
                || Singleton<GameSessionDataSingleton>.Instance.GameSetInterstitialShowed
                || adsShowConfig.InterstitialAdsShowPosition != showPosition) {

                global::DravonexFramework.DebugController.Log("#ads_i AdsInterstitialAspect.onTryShowAdsInterstitial() - LOCKED : " 
                    + $"IsInternetConnected = {ArgoHelper.IsInternetConnected()}, GameSetInterstitialShowed = {Singleton<GameSessionDataSingleton>.Instance.GameSetInterstitialShowed}, " 
                    + $"goodShowPosition = {adsShowConfig.InterstitialAdsShowPosition == showPosition}, " 
                    + $"SyncScenario.IsComplete(showScenario) = {SyncScenario.IsComplete(showScenario)}");
                return;
            }

            // A true result from IsConstraints blocks the show.
            bool adsShow = !showCriterion.IsConstraints();

            global::DravonexFramework.DebugController.Log("#ads_i AdsInterstitialAspect.onTryShowAdsInterstitial() - adsShow = " + adsShow);

            if (adsShow) {
                // The counters are updated before the ad plays, so the next request already sees
                // this show.
                showsPerSession++;
                DeviceFileSingleton.Instance.Ads.SetsPerDay++;
                DeviceFileSingleton.Instance.Ads.GamePlayDuration = 0;
                
                showScenario = SyncScenario.Play(
                            showScenario,
                            () => new SyncScenario(
                                    new ActionScenarioItem(() => Singleton<CreepAdsManager>.Instance.ShowInterstitialAds())
                                )
                        );

                // Set after the show starts, this flag blocks further requests until onGameStart
                // clears it.
                Singleton<GameSessionDataSingleton>.Instance.GameSetInterstitialShowed = true;
            }
        }
    }
}
