/*
 * Game-over subscreen offering coins for rating the game, next to the gatcha widget. The Rated
 * flag limits the reward to once per player. After the rating call, the game-over controller is
 * asked to refresh its subscreen once the app resumes.
 */
using UnityEngine;
using Assets.Extensions.Dravonex.ArgoVarServer;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.Players;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class RateSubscreen : GameOverSubscreen
    {
        [SerializeField]
        private GameOverScreenController gameOverScreenController;

        [SerializeField]
        private GatchaSubscreenWidget gatchaWidget;

        [SerializeField]
        private UILabel rateCoinsLabel;

        public void OnRateButtonClick()
        {
        	Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;

        	// Rated is set before anything else, so a second click returns here and cannot add the
        	// coins again.
        	if (player.Rated)
        	{
        		return;
        	}

        	player.Rated = true;
        	player.AwardStorage.Coins += ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.RateCoinsAmount;

            Singleton<CreepSocialManager>.Instance.Rate();
            // The scenario waits for an ArgoAppPauseEvent with Pause false, which signals the app
            // resuming, then refreshes the controller's subscreen so this offer can be replaced.
            SyncScenario.Play(new SyncScenario(new ISyncScenarioItem[] {
                    new GlobalEventConditionWaiter<ArgoAppPauseEvent>(e => !e.Pause),
                    new ActionScenarioItem(() =>
                    {
                        gameOverScreenController.RefreshSubscreen();
                    })
                }));
        }

        public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.GatchaWithRate;
			}
		}

		public override void Show()
    	{
    		// With RateCoinsAmount 100 the label reads 100 coins.
    		rateCoinsLabel.text = string.Format("{0} coins", ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig.RateCoinsAmount);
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
