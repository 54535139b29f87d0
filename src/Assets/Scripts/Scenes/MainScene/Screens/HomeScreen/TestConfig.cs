/*
 * Plain data holder with a settable name and age.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.HomeScreen {
	public class TestConfig {
		public string Name { get; set; }
		public int Age { get; set; }
	}
}
