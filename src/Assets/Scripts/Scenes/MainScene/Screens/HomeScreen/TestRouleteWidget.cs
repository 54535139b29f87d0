/*
 * Debug widget for the roulette reward, working the same way as the gatcha one. A click draws a
 * skin from RouletteSkinExtradition, unlocks it, stores it as the player's roulette skin and
 * redraws the barrier skin preview. The preview is shown only while that skin is not Undefined.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.HomeScreen {
	using Assets.PriteLor.Scripts.Core.Configuration;
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using Assets.Scripts.Common.Models.Skins.SkinExtradition.SkinExtraditionImpl;
	using Assets.Scripts.Common.Skins;
	using Assets.Scripts.CommonImpl.Players;
	using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
	using System;
	using System.Linq;
	using UnityEngine;

	public class TestRouleteWidget : MonoBehaviour {
		[SerializeField]
		private BarierSkinProvider barierSkinProvider;
		private RouletteSkinExtradition rouletteSkinExtradition = new RouletteSkinExtradition();


		/// <summary>
		/// Awake draws the preview from the stored player data before any click.
		/// </summary>
		void Awake() {
			Refresh();
		}

		public void OnButtonClick() {
			Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			SkinType skin = rouletteSkinExtradition.ExtraditeSkin();
			// An already-unlocked skin is only logged; the add and the assignment still run.
			if (player.UnlockedSkins.Contains(skin)) {
				global::DravonexFramework.DebugController.LogError("Error! TestRouleteWidget.OnButtonClick() - skin " + skin + " allrady unlocked");
			}
			player.UnlockedSkins.Add(skin);
			player.Roulette.Skin = skin;
			Refresh();
		}

		public void Refresh() {
			SkinType roulleteSkinType = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Roulette.Skin;
			barierSkinProvider.gameObject.SetActive(SkinType.Undefined != roulleteSkinType);
			if (SkinType.Undefined != roulleteSkinType) {
				barierSkinProvider.SkinType = roulleteSkinType;
			}
		}
	}
}
