/*
 * Game-over subscreen of type BonusGame; it shows and hides itself by toggling its own GameObject.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents {
	public class BonusGameSubscreen : GameOverSubscreen {

		public override GameOverSubscreenType SubscreenType { get { return GameOverSubscreenType.BonusGame; } }

		public void OnStartGameButtonClick() {

		}

		public override void Show() {
			this.gameObject.SetActive(true);
		}

		public override void Hide() {
			this.gameObject.SetActive(false);
		}
	}
}
