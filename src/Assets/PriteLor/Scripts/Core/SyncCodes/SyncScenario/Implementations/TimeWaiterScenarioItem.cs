using System.Collections;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// Completes once the given seconds of frame time have passed while it plays; time spent
    /// paused doesn't count. A time of zero or less completes inside Play. Built with
    /// uninterruptible set, it refuses a scenario's Interrupt.
    /// </summary>
    public class TimeWaiterScenarioItem : ISyncScenarioItem, ISyncScenarioInterruptable
    {
        private readonly float time;
        private readonly bool uninterruptible;

        private float elapsedTime;
        private bool complete;
        private bool isPaused;
        private bool running;
        private IEnumerator coroutine;

        public TimeWaiterScenarioItem(float time, bool uninterruptible = false)
        {
            this.time = time;
            this.uninterruptible = uninterruptible;
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        /// <summary>
        /// Resumes a paused wait; otherwise, unless it is already waiting, starts the wait over.
        /// </summary>
        public void Play()
        {
            if (this.isPaused)
            {
                this.isPaused = false;
                return;
            }

            if (this.running)
            {
                return;
            }

            this.elapsedTime = 0f;
            this.complete = this.time <= 0f;
            if (this.complete)
            {
                return;
            }

            this.running = true;
            this.coroutine = waitCoroutine();
            Singleton<SyncCode>.Instance.StartCoroutine(this.coroutine);
        }

        public void Stop()
        {
            this.complete = true;
            this.isPaused = false;

            if (this.running)
            {
                this.running = false;
                Singleton<SyncCode>.Instance.StopCoroutine(this.coroutine);
            }
        }

        public void Pause()
        {
            if (this.running)
            {
                this.isPaused = true;
            }
        }

        public bool IsCanBeInterrupted()
        {
            return !this.uninterruptible;
        }

        private IEnumerator waitCoroutine()
        {
            while (this.elapsedTime < this.time)
            {
                yield return null;

                if (!this.isPaused)
                {
                    this.elapsedTime += Time.deltaTime;
                }
            }

            this.running = false;
            this.complete = true;
        }
    }
}
