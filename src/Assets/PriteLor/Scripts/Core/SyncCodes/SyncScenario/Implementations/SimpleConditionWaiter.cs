/*
 * Play starts a coroutine on the SyncCode singleton that polls the condition each frame and marks
 * the waiter complete once it holds while not paused. Stop marks it complete at once and ends that
 * coroutine. The running flag keeps a second Play from starting another coroutine and tells Stop
 * whether there is one to end.
 */
using System;
using System.Collections;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// Completes when the condition holds, checked at Play and then once a frame while it plays
    /// and isn't paused.
    /// </summary>
    public class SimpleConditionWaiter : IConditionWaiter
    {
        private readonly Func<bool> condition;

        private bool complete;
        private bool isPaused;
        private bool running;
        private IEnumerator coroutine;

        public SimpleConditionWaiter(Func<bool> condition)
        {
            this.condition = condition;
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        /// <summary>
        /// Unlike IsComplete, this evaluates the condition now, so it can be true before Play or
        /// after a Stop.
        /// </summary>
        public bool IsTriggered()
        {
            return this.condition();
        }

        public void Play()
        {
            this.isPaused = false;

            // A Play while running only clears the pause, so the same coroutine goes on and
            // complete keeps its value.
            if (this.running)
            {
                return;
            }

            this.complete = false;
            this.running = true;
            this.coroutine = waitCoroutine();
            Singleton<SyncCode>.Instance.StartCoroutine(this.coroutine);
        }

        public void Stop()
        {
            this.complete = true;

            if (this.running)
            {
                this.running = false;
                Singleton<SyncCode>.Instance.StopCoroutine(this.coroutine);
            }
        }

        public void Pause()
        {
            this.isPaused = true;
        }

        private IEnumerator waitCoroutine()
        {
            while (this.isPaused || !IsTriggered())
            {
                yield return null;
            }

            this.running = false;
            this.complete = true;
        }
    }
}
