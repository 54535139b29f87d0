/*
 * Shows the popup announcing a won skin. Show fills in the skin sprite, its stand animation and
 * its name, then either plays an animated reveal or only sets the retry button's visibility, and
 * Hide deactivates the object. Show and Hide both run their scenarios through lockScenario, so
 * each call hands the previous scenario back to SyncCode. Selecting the skin equips it on the
 * current player and moves on to the game-over screen.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.GatchaScreen {
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using Assets.DravonexFramework.Scripts.Core.SyncCodes;
	using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
	using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
	using Assets.Extensions.Dravonex.ArgoVarServer;
	using Assets.Scripts.Common.ServerVarSingletones;
	using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
	using Assets.Scripts.Common.Skins;
	using Assets.Scripts.CommonImpl.Players;
	using Assets.Scripts.Scenes.MainScene.UI;
	using UnityEngine;

	public class SkinWinPopup : MonoBehaviour {
		[SerializeField]
		private UISprite skin;
		[SerializeField]
		private UILabel skinName;
		[SerializeField]
		private ViewContent mainContent;
		[SerializeField]
		private ViewContent playSkinButton;
		[SerializeField]
		private ViewContent againButton;
		/// <summary>
		/// Skin last passed to Show, read by OnSelectSkinButtonClick, so Show must run before the
		/// select button is used.
		/// </summary>
		private SkinType skinType;
		private SyncScenario lockScenario;

		/// <summary>
		/// Sets the shown skin as current and zeroes TrialSkinRemain, then closes the active popup
		/// and shows the game-over screen.
		/// </summary>
		public void OnSelectSkinButtonClick() {
			Hide();
			Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			player.CurrentSkin = skinType;
			player.TrialSkinRemain = 0;
			PopupScreensManager.Instance.HidePopup();
			ScreensManager.Instance.ShowScreen(ScreenType.GameOver, null);
		}

		public void Show(SkinType skinType, int againCost, bool animate) {
			Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			GameConfig gameConfig = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig;

			this.skinType = skinType;
			skin.spriteName = SkinTypeHelper.GetSkinSpriteName(skinType, SkinMode.Stand);
			skin.gameObject.GetComponent<UISpriteAnimation>().namePrefix = SkinTypeHelper.GetSkinAnimationPrefix(skinType, SkinMode.Stand);
			skinName.text = SkinTypeHelper.GetSkinName(skinType);
			if (animate) {
				// The retry button joins the reveal only when the player can afford it. With 40
				// coins and againCost 50, the composite gets null in its place and the button
				// stays hidden after the first step.
				lockScenario = SyncCode.RunScenarioInstance(lockScenario, () => new SyncScenario(
					new ActionScenarioItem(() => {
						playSkinButton.Hide();
						againButton.Hide();
						mainContent.Hide();
						gameObject.SetActive(true);
					}),
					new CompositeItem(
						playSkinButton.GenerateShowScenario(),
						player.Coins >= againCost ? againButton.GenerateShowScenario() : null,
						mainContent.GenerateShowScenario())));
			} else {
				if (player.Coins >= againCost) {
					againButton.Show();
				} else {
					againButton.Hide();
				}
			}
		}

		public void Hide() {
			lockScenario = SyncCode.RunScenarioInstance(lockScenario, () => new SyncScenario(
				new ActionScenarioItem(() => {
					gameObject.SetActive(false);
				})));
		}
	}
}
