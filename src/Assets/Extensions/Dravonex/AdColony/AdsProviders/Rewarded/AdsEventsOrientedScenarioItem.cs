/*
 * Base scenario item that finishes when ad events arrive: Play subscribes and then starts. A
 * subclass calls processComplite with the outcome, which unsubscribes, reports to the response
 * callback and marks the item complete.
 */
using System;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.Extensions.Dravonex.AdColony.AdsProviders.Rewarded
{
	public abstract class AdsEventsOrientedScenarioItem : ISyncScenarioItem, ISyncOperation, ILogContext
	{
        bool complete;
		bool subscribed;
		private Action<bool> responseCallback;

		protected abstract void start();
		protected abstract void subscribe();
		protected abstract void unsubscribe();
		
		protected AdsEventsOrientedScenarioItem(Action<bool> responseCallback)
        {
            complete = false;
			subscribed = false;
			this.responseCallback = responseCallback;
		}

        public bool IsComplete()
        {
            return complete;
        }

		public void Play()
		{
			// Subscribing before start means events raised synchronously during start are not
			// missed.
			subscribe();
			subscribed = true;
			start();
		}

		public void Stop()
		{
			processComplite(false);
		}

		public void Pause()
		{
		}

		protected void processComplite(bool success)
		{
			// Only the first completion counts, so a later Stop or a second event is ignored.
			if (complete) return;

			if (subscribed)
			{
				unsubscribe();
			}
			if (responseCallback != null)
			{
				responseCallback(success);
			}
			complete = true;
		}
    }
}
