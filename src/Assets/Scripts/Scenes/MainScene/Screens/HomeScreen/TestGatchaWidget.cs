/*
 * Debug widget for the gatcha reward. A click draws a skin from GatchaSkinExtradition, unlocks it,
 * records it as the player's gatcha skin and redraws. Refresh shows the barrier skin preview only
 * when a gatcha skin is set.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.HomeScreen {
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using Assets.Scripts.Common.Models.Skins.SkinExtradition.SkinExtraditionImpl;
	using Assets.Scripts.Common.Skins;
	using Assets.Scripts.CommonImpl.Players;
	using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
	using System;
	using System.Linq;
	using UnityEngine;

	public class TestGatchaWidget : MonoBehaviour {
		[SerializeField]
		private BarierSkinProvider barierSkinProvider;
		private GatchaSkinExtradition gatchaSkinExtradition = new GatchaSkinExtradition();

		void Awake() {
			Refresh();
		}

		public void OnButtonClick() {
			Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			SkinType skin = gatchaSkinExtradition.ExtraditeSkin();
			// A repeat draw is only logged; the skin is still added and assigned below.
			if (player.UnlockedSkins.Contains(skin)) {
				global::DravonexFramework.DebugController.LogError("Error! TestGatchaWidget.OnButtonClick() - skin " + skin + " allrady unlocked");
			}
			player.UnlockedSkins.Add(skin);
			player.Gatcha.Skin = skin;
			Refresh();
		}

		public void Refresh() {
			SkinType gatchaSkinType = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Gatcha.Skin;
			// Undefined hides the preview and leaves its previous SkinType untouched.
			barierSkinProvider.gameObject.SetActive(SkinType.Undefined != gatchaSkinType);
			if (SkinType.Undefined != gatchaSkinType) {
				barierSkinProvider.SkinType = gatchaSkinType;
			}
		}

	}
}
