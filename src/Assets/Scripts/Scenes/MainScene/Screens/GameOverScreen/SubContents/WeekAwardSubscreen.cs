/*
 * Game-over subscreen for the first-week award: its button opens the Daily popup with no context,
 * and Show and Hide only toggle the GameObject.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class WeekAwardSubscreen : GameOverSubscreen
    {
        public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.FirstWeekAward;
			}
		}

		public void OnTakeAwardButtonClick()
    	{
    		PopupScreensManager.Instance.ShowPopup(ScreenType.Daily, null);
    	}

    	public override void Show()
    	{
    		gameObject.SetActive(true);
    	}
    	
    	public override void Hide()
    	{
    		gameObject.SetActive(false);
    	}
    }
}
