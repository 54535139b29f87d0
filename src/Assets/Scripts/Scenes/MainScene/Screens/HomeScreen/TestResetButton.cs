/*
 * Debug button that resets the current player, its game scenario state and the device file to
 * defaults, then refreshes the roulette, gatcha and god-mode widgets.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.HomeScreen {
	using Assets.PriteLor.Scripts.Core.Configuration;
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using Assets.Scripts.Common.Datas.Files;
	using Assets.Scripts.Common.Models.GameScenarios;
	using Assets.Scripts.CommonImpl.Players;
	using Assets.Scripts.CommonUI.Buttons;
	using UnityEngine;

	public class TestResetButton : MonoBehaviour {
		[SerializeField]
		private TestRouleteWidget rouleteWidget;
		[SerializeField]
		private TestGatchaWidget gatchaWidget;
		[SerializeField]
		private TestStateLabel testStateLabel;
		[SerializeField]
		private GodModeButton godModeButton;

		public void OnButtonCkick() {
			Singleton<CreepPlayerManager>.Instance.CurrentPlayer.ResetToDefault();
			Singleton<CreepPlayerManager>.Instance.CurrentPlayer.GameScenarioState.ResetToDefault();
			DeviceConfigSingleton<DeviceFileSingleton>.Instance.ResetToDefault();
			// The refreshes come after all the resets so each widget redraws from the reset data
			// rather than the old values.
			rouleteWidget.Refresh();
			gatchaWidget.Refresh();
			godModeButton.Refresh();
		}

	}
}
