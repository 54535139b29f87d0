/*
 * Base for game-over panels; the controller matches SubscreenType against its chosen type and
 * calls Show or Hide.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents {
	public abstract class GameOverSubscreen : MonoBehaviour {
		public abstract GameOverSubscreenType SubscreenType { get; }

		public abstract void Show();
		public abstract void Hide();
	}
}
