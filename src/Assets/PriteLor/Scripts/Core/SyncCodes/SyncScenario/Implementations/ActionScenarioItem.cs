/*
 * Wraps a single action as a scenario step that runs synchronously in Play and is complete once
 * the action returns.
 */
using System;
using UnityEngine;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
	public class ActionScenarioItem : ISyncScenarioItem
	{
		private readonly Action action;
		private bool complete;

		public ActionScenarioItem(Action action)
		{
			this.action = action;
		}

		public bool IsComplete()
		{
			return complete;
		}

		public void Play()
		{
			action();
			complete = true;
		}

		/// <summary>
		/// Marks the step complete without invoking the action. Play does not check this flag.
		/// </summary>
		public void Stop()
		{
			complete = true;
		}

		public void Pause()
		{

		}
	}
}
