/*
 * Game-over subscreen for the daily word offer. Show marks the daily word as unlocked in the
 * shared scenario state, then refreshes the widget and activates itself; the offer button opens
 * the Daily popup.
 */
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Screens.MissionScreen;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class DailyWordSubscreen : GameOverSubscreen
    {
        [SerializeField]
        private DailyWordWidget dailyWordWidget;

        public override GameOverSubscreenType SubscreenType
        {
            get
            {
                return GameOverSubscreenType.DailyWord;
            }
        }

        public void OnOfferClick()
    	{
            PopupScreensManager.Instance.ShowPopup(ScreenType.Daily, new MissionScreenContext(null, true));
    	}

    	public override void Show()
    	{
            // The flag is set before Refresh, so the widget redraws after the state change.
            Assets.Scripts.Common.Models.GameScenarios.GameScenario.State.DailyWordUnlock = true;
    		dailyWordWidget.Refresh();
    		gameObject.SetActive(true);
    	}
    	
    	public override void Hide()
    	{
    		gameObject.SetActive(false);
    	}
    }
}
