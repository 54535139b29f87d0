/*
 * Game-over subscreen showing the gatcha widget with no bonus offer: Show refreshes it with false,
 * where the offer subscreens pass true, and Hide deactivates both objects.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class GatchaSubscreen : GameOverSubscreen
    {
        [SerializeField]
        private GatchaSubscreenWidget gatchaWidget;

        public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.GatchaAvalible;
			}
		}

		public override void Show()
    	{
            gatchaWidget.Refresh(false);
    		gatchaWidget.gameObject.SetActive(true);
    		gameObject.SetActive(true);
    	}
    	
    	public override void Hide()
    	{
    		gatchaWidget.gameObject.SetActive(false);
    		gameObject.SetActive(false);
    	}
    }
}
