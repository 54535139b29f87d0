/*
 * Carries a callback to run when the pause popup closes, together with a settable game-over flag.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using System;

namespace Assets.Scripts.Scenes.MainScene.Screens.PauseScreen
{
	public class PauseScreenContext
	{
		public PauseScreenContext(Action callback)
		{
			ClosePopupCallback = callback;
		}

		public Action ClosePopupCallback
		{
			get;
			protected set;
		}

		public bool GameOver
		{
			get;
			set;
		}
	}
}
