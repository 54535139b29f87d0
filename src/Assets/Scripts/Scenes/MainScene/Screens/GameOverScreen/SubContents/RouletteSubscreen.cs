/*
 * Game-over subscreen with no logic of its own; Show and Hide only toggle its GameObject under the
 * Roulette type.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class RouletteSubscreen : GameOverSubscreen
    {
        public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.Roulette;
			}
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
