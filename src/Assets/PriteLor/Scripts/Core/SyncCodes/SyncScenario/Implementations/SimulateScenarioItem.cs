using System;
using System.Collections;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// A scenario item that simulates itself over its duration, one step per frame of play on
    /// SyncCode: Play calls Init, then Simulate with the elapsed time until the duration, which is
    /// simulated last. A duration of zero or less is simulated inside Play. Time spent paused
    /// doesn't count. The callback runs when the item ends by itself, not on Stop.
    /// </summary>
    public abstract class SimulateScenarioItem : ISyncScenarioItem, ISimulateable
    {
        private readonly float duration;
        private readonly Callback onComplete;

        private float time;
        private bool complete;
        private bool isPaused;
        private bool running;
        private IEnumerator coroutine;

        protected SimulateScenarioItem(float duration, Callback onComplete)
        {
            this.duration = duration;
            this.onComplete = onComplete;
        }

        protected float Duration
        {
            get { return this.duration; }
        }

        public abstract void Init();

        public abstract void Simulate(float time);

        public bool IsComplete()
        {
            return this.complete;
        }

        /// <summary>
        /// Resumes a paused item; otherwise, unless it is already running, starts it over.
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

            this.complete = false;
            Init();

            if (this.duration <= 0f)
            {
                Simulate(this.duration);
                finish();
                return;
            }

            this.time = 0f;
            Simulate(0f);

            this.running = true;
            this.coroutine = simulateCoroutine();
            Singleton<SyncCode>.Instance.StartCoroutine(this.coroutine);
        }

        /// <summary>
        /// Leaves the simulation at the step it has reached.
        /// </summary>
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

        private IEnumerator simulateCoroutine()
        {
            while (this.time < this.duration)
            {
                yield return null;

                if (!this.isPaused)
                {
                    this.time += Time.deltaTime;
                    Simulate(Math.Min(this.time, this.duration));
                }
            }

            this.running = false;
            finish();
        }

        private void finish()
        {
            this.complete = true;
            if (this.onComplete != null)
            {
                this.onComplete.Invoke();
            }
        }
    }
}
