/*
 * Drives the engagement funnel from device-stored state. The first run fixes the start date and
 * the var under A/B test, and later launches check they still match. Any mismatch, or a first run
 * that isn't a first launch, sets Enable false, and nothing here sets it back. While enabled it
 * sends first launch, one event per increase of passed days, the first play click and the first
 * game at each new highest level.
 */
using System;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex.DravonexVarServer.Settings;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs;
using Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics.Impl
{
    public class EngagementFunnelAnalyticsAspect : AnalyticsModuleAspect
    {
        #region Logic

        protected AnalyticsEngagementFunnelConfig Config { get { return DeviceConfigSingleton<DeviceFileSingleton>.Instance.Analytics.EngagementFunnel; } }
        protected string AbToken { get { return getAbTestToken(); } }

        #endregion
        #region AOP

        public override void onApplicationLaunch(bool firstLaunch)
        {
            // Read on every launch: stored on the first run and compared on later ones.
            var testVarType = findTestVar();
            var testVarValueName = testVarType != CreepServerVarType.Undefined ? relativeVars[testVarType].ValueName : null;
            
            // Started stays true once set, so this branch runs only on the first launch the config
            // sees.
            if (!Config.Started)
            {
                Config.Started = true;
                Config.StartDate = DateTime.UtcNow.Date;
                Config.TestedVarType = testVarType;
                Config.TestedVarValueName = testVarValueName;
                
                smartLog("AnalyticsEngagementFunnelAspect.onApplicationLaunch() FIRST LOUNCH: testedVar = {0}, testedVarValueName = {1}", testVarType, testVarValueName);

                // The log treats this case as a reinstall; the funnel is disabled instead of
                // starting partway through.
                if (!firstLaunch)
                {
                    smartLog("AnalyticsEngagementFunnelAspect.onApplicationLaunch() - reinstall game not supported !!! ANALYTICS DISABLE !!!");
                    Config.Enable = false;
                }
                else if (Config.Enable)
                {
                    AnalyticsEvents.EngagementFunnel.SendFirstAppLaunchEvent(AbToken);
                }
            }
            else
            {
                smartLog("AnalyticsEngagementFunnelAspect.onApplicationLaunch() NOT first lounch: config.testedVar = {0}, config.testedVarValueName = {1}, current.testedVar = {2}, current.testedVarValueName = {3}", Config.TestedVarType, Config.TestedVarValueName, testVarType, testVarValueName);

                // A change in either the tested var type or its value name disables the funnel;
                // the strings are compared by value.
                if (Config.TestedVarType != testVarType ||
                    Config.TestedVarValueName != testVarValueName)
                {
                    smartLog("AnalyticsEngagementFunnelAspect.onApplicationLaunch() - analitycs state changed !!! ANALYTICS DISABLE !!!");
                    Config.Enable = false;
                }
            }
            
            // Sends only the newest day: with previous 2 and passed 5, one event for day 5 goes
            // out and days 3 and 4 are not sent.
            if (Config.Enable && Config.PreviousPassedDays < Config.PassedDays)
            {
                Config.PreviousPassedDays = Config.PassedDays;
                AnalyticsEvents.EngagementFunnel.SendGameDayEvent(AbToken, Config.PreviousPassedDays);
            }
        }

        public override void onGameStart()
        {
            if (Config.Enable)
            {
                // Sets the flag before sending, so the first-click event goes out at most once.
                if (!Config.PlayButtonClicked)
                {
                    Config.PlayButtonClicked = true;
                    
                    if (Config.Enable)
                    {
                        AnalyticsEvents.EngagementFunnel.SendFirstPlayButtonClickEvent(AbToken);
                    }
                }
                
                var dungeonPosition = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeonPosition;
                var levelIndex = PresetupLocations.Instance.GetPositionIndex(dungeonPosition);
                // Fires only for a level higher than any played before: after level 3, starting
                // level 2 sends nothing and starting level 5 sends level 5.
                if (Config.LastPlayedLevelIndex < levelIndex)
                {
                    Config.LastPlayedLevelIndex = levelIndex;
                    AnalyticsEvents.EngagementFunnel.SendFirstGameAtTheLevelEvent(AbToken, levelIndex);
                }
            }
        }

        #endregion
    }
}
