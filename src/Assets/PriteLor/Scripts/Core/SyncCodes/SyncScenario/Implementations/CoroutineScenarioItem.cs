using System;
using System.Collections;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// Runs a coroutine on SyncCode and completes when it ends. A null coroutine completes inside
    /// Play; one that throws leaves the item incomplete. Stop ends the coroutine where it is. A
    /// coroutine can't be paused, so Pause does nothing.
    /// </summary>
    public class CoroutineScenarioItem : ISyncScenarioItem
    {
        private readonly Func<IEnumerator> coroutineGenerator;

        private bool complete;
        private bool running;
        private IEnumerator coroutine;

        public CoroutineScenarioItem(IEnumerator coroutine) : this(() => coroutine)
        {
        }

        /// <summary>
        /// The generator is called at each Play that starts the coroutine.
        /// </summary>
        protected CoroutineScenarioItem(Func<IEnumerator> coroutineGenerator)
        {
            this.coroutineGenerator = coroutineGenerator;
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public void Play()
        {
            if (this.running)
            {
                return;
            }

            IEnumerator routine = this.coroutineGenerator();
            this.complete = routine == null;
            if (this.complete)
            {
                return;
            }

            this.running = true;
            this.coroutine = runCoroutine(routine);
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
        }

        private IEnumerator runCoroutine(IEnumerator routine)
        {
            yield return routine;

            this.running = false;
            this.complete = true;
        }
    }
}
