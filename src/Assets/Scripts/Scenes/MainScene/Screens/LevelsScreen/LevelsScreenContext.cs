/*
 * Empty context type with only a parameterless constructor.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.LevelsScreen {
	public class LevelsScreenContext {
		public LevelsScreenContext() {
		}
	}
}
