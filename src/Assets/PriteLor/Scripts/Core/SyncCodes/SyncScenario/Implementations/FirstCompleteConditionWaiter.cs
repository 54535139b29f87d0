/*
 * Waits, as a scenario step, until any one of several conditions is triggered. Play starts each
 * condition that is also a scenario item, plus a per-frame coroutine that checks the conditions
 * and calls Stop on the first hit. Pause halts that coroutine, drops it and pauses the item
 * conditions, so the next Play builds a new coroutine and plays those conditions again. Stop
 * pauses first, then marks completion and stops the item conditions.
 */
using System.Collections;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    public class FirstCompleteConditionWaiter : IConditionWaiter, ISyncScenarioItem
    {
        private readonly ICondition[] conditions;

        private bool complete;
        private bool isPaused;

        private IEnumerator playCoroutine;

        public FirstCompleteConditionWaiter(params ICondition[] conditions)
        {
            this.conditions = conditions;
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public void Play()
        {
            this.complete = false;
            this.isPaused = false;

            // A held coroutine means the conditions were already started and have not been paused
            // since, so they are not played again.
            if (this.playCoroutine == null)
            {
                this.playCoroutine = waitCoroutine();

                for (int i = 0; i < this.conditions.Length; i++)
                {
                    if (this.conditions[i] is ISyncScenarioItem)
                        (this.conditions[i] as ISyncScenarioItem).Play();
                }
            }

            Singleton<SyncCode>.Instance.StartCoroutine(this.playCoroutine);
        }

        public void Stop()
        {
            Pause();
            this.complete = true;

            for (int i = 0; i < this.conditions.Length; i++)
            {
                if (this.conditions[i] is ISyncScenarioItem)
                    (this.conditions[i] as ISyncScenarioItem).Stop();
            }
        }
        
        public void Pause()
        {
            this.isPaused = true;

            // This guard makes a second Pause, or the Pause inside Stop after an earlier pause,
            // skip re-pausing the conditions.
            if (this.playCoroutine != null)
            {
                Singleton<SyncCode>.Instance.StopCoroutine(this.playCoroutine);
                this.playCoroutine = null;

                for (int i = 0; i < this.conditions.Length; i++)
                {
                    if (this.conditions[i] is ISyncScenarioItem)
                        (this.conditions[i] as ISyncScenarioItem).Pause();
                }
            }
        }
        
        /// <summary>
        /// Returns on the first triggered condition. An empty set never triggers.
        /// </summary>
        public bool IsTriggered()
        {
            for (int i = 0; i < this.conditions.Length; i++)
            {
                if (this.conditions[i].IsTriggered())
                    return true;
            }
            return false;
        }

        protected virtual IEnumerator waitCoroutine()
        {
            // Stop sets isPaused through Pause, which also ends this loop.
            while (!this.isPaused)
            {
                if(IsTriggered())
                    Stop();

                yield return null;
            }
        }
    }
}
