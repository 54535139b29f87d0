/*
 * Game-over subscreen paying coins for watching a rewarded ad, next to the gatcha widget. A click
 * plays a scenario wrapping the ads manager's ShowRewardedAds operation. On a successful result,
 * the coin amount is added, the widget is refreshed and the AdsForCoins advice fires.
 * watchScenario blocks a new click until the previous ad scenario has completed.
 */
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Players;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class WatchVideoSubscreen : GameOverSubscreen
    {
        [UnityEngine.SerializeField]
        private GatchaSubscreenWidget gatchaWidget;

        [UnityEngine.SerializeField]
        private UILabel videoCoinsLabel;

        private SyncScenario watchScenario;

        public void OnWatchVideoButtonClick()
        {
            if (watchScenario != null && !watchScenario.IsComplete())
            {
                return;
            }

            // The value returned by Play is stored, so watchScenario refers to the scenario the
            // guard above checks.
            watchScenario = SyncScenario.Play(new SyncScenario(new ISyncScenarioItem[] {
                    new AsyncOperationScenarioItem(Singleton<CreepAdsManager>.Instance.ShowRewardedAds(
                        success =>
                        {
                            // A false result adds no coins and leaves the widget unchanged.
                            if (success)
                            {
                                // Coins are added to the player's Coins here, while the other
                                // offer subscreens add to AwardStorage.Coins.
                                Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Coins +=
                                    ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.VideoCoinsAmount;
                                gatchaWidget.Refresh(true);
                                AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.AdsForCoins);
                            }
                        }))
                }));
        }

        public override GameOverSubscreenType SubscreenType
        {
            get
            {
                return GameOverSubscreenType.GatchaWithVideo;
            }
        }

        public override void Show()
        {
            // With VideoCoinsAmount 20 the label reads 20 coins.
            videoCoinsLabel.text = string.Format("{0} coins", ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.VideoCoinsAmount);
            gatchaWidget.gameObject.SetActive(true);
            gameObject.SetActive(true);
            gatchaWidget.Refresh(true);
        }

        public override void Hide()
        {
            gatchaWidget.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
