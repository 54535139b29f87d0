/*
 * Context for the mission popup, holding a close callback and a daily-word-only flag that the
 * one-argument constructor sets to false.
 */
namespace Assets.Scripts.Scenes.MainScene.Screens.MissionScreen {
	using System;

	public class MissionScreenContext {
		public MissionScreenContext(Action callback) {
			ClosePopupCallback = callback;
			DailyWordOnly = false;
		}

		public MissionScreenContext(Action callback, bool dailyWordOnly) {
			ClosePopupCallback = callback;
			DailyWordOnly = dailyWordOnly;
		}

		public Action ClosePopupCallback { get; protected set; }
		public bool DailyWordOnly { get; protected set; }
	}
}
