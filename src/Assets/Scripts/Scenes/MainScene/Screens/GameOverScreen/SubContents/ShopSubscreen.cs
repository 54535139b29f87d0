/*
 * Game-over subscreen whose button opens the Packs screen with Levels in its context and no
 * preselected pack; Show and Hide only toggle the GameObject.
 */
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class ShopSubscreen : GameOverSubscreen
    {
        public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.Shop;
			}
		}

        public void OnOpenShopButtonClick()
    	{
            ScreensManager.Instance.ShowScreen(ScreenType.Packs, new PacksScreenContext(ScreenType.Levels));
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
