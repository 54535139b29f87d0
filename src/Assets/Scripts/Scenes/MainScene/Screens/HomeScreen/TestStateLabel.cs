/*
 * Debug label that prints the game scenario's offer index and award-unlock flag in the form
 * "sIdx=…,fAward=…".
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.HomeScreen {
	using Assets.Extensions;
	using Assets.PriteLor.Scripts.Core.Configuration;
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using Assets.Scripts.Common.Models.GameScenarios;
	using Assets.Scripts.CommonUI.Buttons;
	using UnityEngine;

	public class TestStateLabel : MonoBehaviour {
		[SerializeField]
		private UILabel label;

		public void Start() {
			Refresh();
		}

		/// <summary>
		/// Called on Start and again by the home screen's show scenario, so the text is current
		/// each time Home appears.
		/// </summary>
		public void Refresh() {
			label.text = string.Format(
				"sIdx={0},fAward={1}", 
				GameScenario.State.OfferIndex,
				GameScenario.State.GameAwardUnlock);
		}

	}
}
