/*
 * Shows the player's current and target daily words and a countdown to the next daily word. Update
 * checks every half second. Before targetTime it writes the remaining time; after it, it asks the
 * player to actualize the daily word, reloads the labels and clears the timer text.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.MissionScreen {
	using System;
	using Assets.DravonexFramework.Scripts.Core.Singletons;
	using Assets.Scripts.CommonImpl.Players;
	using UnityEngine;

	public class DailyWordWidget : MonoBehaviour {
		[SerializeField]
		private UILabel currentWordLabel;
		[SerializeField]
		private UILabel currentWordLabelShadow;
		[SerializeField]
		private UILabel targetWordLabel;
		[SerializeField]
		private UILabel timerLabel;
		private float timer;
		private DateTime targetTime;

		void Update() {
			timer -= Time.deltaTime;
			if (timer < 0) {
				if (DateTime.UtcNow < targetTime) {
					TimeSpan timeSpan = targetTime - DateTime.UtcNow;
					if (null != timerLabel) {
						// Each part is two digits, e.g. 1 h 5 min 9 s shows 01:05:09.
						timerLabel.text = string.Format("{0}:{1}:{2}", timeSpan.Hours.ToString("D2"), timeSpan.Minutes.ToString("D2"), timeSpan.Seconds.ToString("D2"));
					}
				} else {
					Singleton<CreepPlayerManager>.Instance.CurrentPlayer.ActualizeDailyWord();
					Refresh();
					if (null != timerLabel) {
						timerLabel.text = string.Empty;
					}
				}
				// Overrides the 0 set by Refresh, so the next check comes half a second later.
				timer = 0.5f;
			}
		}

		public void Refresh() {
			Assets.Scripts.Common.ServerVarSingletones.GameConfigs.GameConfig gameConfig = Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<Assets.Scripts.Common.ServerVarSingletones.GameConfigSingleton, Assets.Scripts.Common.ServerVarSingletones.GameConfigs.GameConfig>.Instance.GameConfig;
			Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			// Zero makes the next Update recompute the countdown at once.
			timer = 0;
			targetTime = player.DailyMissionDateTime + gameConfig.DailyMissionDuration;
			currentWordLabel.text = player.DailyCurrentWord;
			currentWordLabelShadow.text = player.DailyCurrentWord;
			targetWordLabel.text = player.DailyTargetWord;
		}
	}
}
