/*
 * Game-over subscreen offering coins for a Twitter subscription, next to the gatcha widget. A
 * click builds and plays a one-step scenario that sets TwitterSubscribe, adds the configured coin
 * amount and calls the social manager's Rate. The subscribeScenario field keeps the latest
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
    public class SubscribeTwitterSubscreen : GameOverSubscreen
    {
        [SerializeField]
        private GatchaSubscreenWidget gatchaWidget;

        [SerializeField]
        private UILabel twitterCoinsMessage;

        /// <summary>
        /// Null until the first click; afterwards it holds the latest scenario, whose IsComplete
        /// result blocks overlapping runs.
        /// </summary>
        private SyncScenario subscribeScenario;

        public void OnSubscribeTwitterButtonClick()
        {
            if (subscribeScenario != null && !subscribeScenario.IsComplete())
            {
                return;
            }

            subscribeScenario = new SyncScenario(new ISyncScenarioItem[]
                {
                    new ActionScenarioItem(() =>
                    {
                        Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
                        player.TwitterSubscribe = true;
                        player.AwardStorage.Coins += ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.
                            TwitterCoinsAmount;

                        Singleton<CreepSocialManager>.Instance.Rate();
                    })
                });
            subscribeScenario.Play();
        }

        public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.GatchaWithTwitter;
			}
		}

		public override void Show()
    	{
    		// With TwitterCoinsAmount 30 the message reads 30 coins.
    		twitterCoinsMessage.text = string.Format("{0} coins", ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.TwitterCoinsAmount);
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
