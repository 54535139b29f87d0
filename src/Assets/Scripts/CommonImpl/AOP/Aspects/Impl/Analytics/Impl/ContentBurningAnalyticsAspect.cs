/*
 * On app launch, once per value of the passed-days counter, reports how far the player has got in
 * levels and skins. It then stores that day, so later launches with the same count send nothing.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs;
using Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics.Impl
{
    public class ContentBurningAnalyticsAspect : AnalyticsModuleAspect
    {
        #region Logic

        protected AnalyticsContentBurningConfig Config { get { return DeviceConfigSingleton<DeviceFileSingleton>.Instance.Analytics.ContentBurning; } }
        protected string AbToken { get { return getAbTestToken(); } }

        #endregion
        #region AOP

        public override void onApplicationLaunch(bool firstLaunch)
        {
            // Sends only when the day counter has moved since the last report.
            if (Config.LastAnalyticsDay != Config.PassedDays)
            {
                var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
                // Sends the position index plus one, so index 4 reports 5 levels.
                AnalyticsEvents.ContentBurning.SendLevelContentProgressEvent(AbToken, Config.PassedDays, PresetupLocations.Instance.GetPositionIndex(player.LastDungeonPosition) + 1);
                AnalyticsEvents.ContentBurning.SendSkinContentProgressEvent(AbToken, Config.PassedDays, player.UnlockedSkins.Count);
                
                Config.LastAnalyticsDay = Config.PassedDays;
            }
        }

        #endregion
    }
}
