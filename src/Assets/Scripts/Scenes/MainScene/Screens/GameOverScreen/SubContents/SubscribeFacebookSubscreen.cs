/*
 * Game-over subscreen offering coins for a Facebook subscription, next to the gatcha widget. A
 * click builds and plays a one-step scenario that marks the player subscribed, adds the configured
 * coin amount and calls the social manager's Rate. The subscribeScenario field keeps the latest
 * scenario, so a click is ignored while that scenario is still running.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.Players;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class SubscribeFacebookSubscreen : GameOverSubscreen
    {
        [SerializeField]
        private GatchaSubscreenWidget gatchaWidget;

        [SerializeField]
        private UILabel facebookCoinsLabel;

        /// <summary>
        /// Null until the first click; afterwards it holds the latest scenario, whose IsComplete
        /// result blocks overlapping runs.
        /// </summary>
        private SyncScenario subscribeScenario;

        public void OnSubscribeFacebookButtonClick()
        {
            if (subscribeScenario != null && !subscribeScenario.IsComplete())
            {
                return;
            }

            // All player changes happen inside the scenario's single action, so they run when Play
            // executes it rather than when the scenario is built.
            subscribeScenario = new SyncScenario(new ISyncScenarioItem[]
                {
                    new ActionScenarioItem(() =>
                    {
                        Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
                        player.FacebookSubscribe = true;
                        player.AwardStorage.Coins += ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.
                            FacebookCoinsAmount;

                        Singleton<CreepSocialManager>.Instance.Rate();
                    })
                });
            subscribeScenario.Play();
        }

        public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.GatchaWithFacebook;
			}
		}

		public override void Show()
    	{
    		// With FacebookCoinsAmount 50 the label reads 50 coins.
    		facebookCoinsLabel.text = string.Format("{0} coins", ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.FacebookCoinsAmount);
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
