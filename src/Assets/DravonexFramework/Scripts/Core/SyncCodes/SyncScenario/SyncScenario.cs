using System;
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;

namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario
{
    /// <summary>
    /// Plays its items one after another as a coroutine on SyncCode: an item is played when the one
    /// before it is complete, and the scenario is complete when the last one is. Null items are
    /// left out, and items that complete inside their Play run in the same call, so a scenario of
    /// actions only is done when Play returns.
    /// </summary>
    public class SyncScenario : ISyncScenarioItem
    {
        private readonly List<ISyncScenarioItem> items;

        /// <summary>
        /// Called once when a run ends: with false at the natural end or on Stop, with true on
        /// Interrupt.
        /// </summary>
        private readonly Action<SyncScenario, bool> onStopped;

        private int currentIndex;
        private bool currentItemStarted;
        private bool started;
        private bool complete;
        private bool isPause;

        /// <summary>
        /// Counts the runs, so a coroutine left over from a stopped or restarted run sees that it is
        /// no longer current and ends without touching the items.
        /// </summary>
        private int runId;

        public SyncScenario(params ISyncScenarioItem[] items) : this((IEnumerable<ISyncScenarioItem>)items)
        {
        }

        public SyncScenario(IEnumerable<ISyncScenarioItem> items, Action<SyncScenario, bool> onStopped = null)
        {
            this.items = new List<ISyncScenarioItem>();
            foreach (ISyncScenarioItem item in items)
            {
                if (item != null)
                {
                    this.items.Add(item);
                }
            }

            this.onStopped = onStopped;
        }

        public bool IsPause
        {
            get { return this.isPause; }
        }

        public bool IsPlaying
        {
            get { return this.started && !this.complete && !this.isPause; }
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        /// <summary>
        /// Resumes a paused scenario, does nothing while it plays, and otherwise plays it from its
        /// first item, also after it has completed or been stopped.
        /// </summary>
        public void Play()
        {
            if (this.isPause)
            {
                this.isPause = false;
                if (this.currentItemStarted && !this.items[this.currentIndex].IsComplete())
                {
                    this.items[this.currentIndex].Play();
                }
                return;
            }

            if (this.started && !this.complete)
            {
                return;
            }

            this.started = true;
            this.complete = false;
            this.currentIndex = 0;
            this.currentItemStarted = false;

            Singleton<SyncCode>.Instance.StartCoroutine(run(++this.runId));
        }

        /// <summary>
        /// Pauses the running item; the next item isn't played until Play resumes the scenario.
        /// </summary>
        public void Pause()
        {
            if (!this.started || this.complete || this.isPause)
            {
                return;
            }

            this.isPause = true;
            if (this.currentItemStarted && !this.items[this.currentIndex].IsComplete())
            {
                this.items[this.currentIndex].Pause();
            }
        }

        /// <summary>
        /// Ends the scenario: the running item is stopped and the later ones are never played. The
        /// scenario counts as complete afterwards, also when it was never played.
        /// </summary>
        public void Stop()
        {
            stop(false);
        }

        /// <summary>
        /// Stops the scenario as forced, unless its running item refuses to be interrupted; then it
        /// plays on.
        /// </summary>
        public void Interrupt()
        {
            if (this.started && !this.complete && this.currentItemStarted)
            {
                ISyncScenarioInterruptable item = this.items[this.currentIndex] as ISyncScenarioInterruptable;
                if (item != null && !item.IsCanBeInterrupted())
                {
                    return;
                }
            }

            stop(true);
        }

        /// <summary>
        /// Plays the scenario and returns it, or returns null for null.
        /// </summary>
        public static SyncScenario Play(SyncScenario scenario)
        {
            if (scenario != null)
            {
                scenario.Play();
            }
            return scenario;
        }

        /// <summary>
        /// Stops the previous scenario, then plays the one the generator builds in its place and
        /// returns it, so a field always holds the one scenario that runs.
        /// </summary>
        public static SyncScenario Play(SyncScenario previous, Func<SyncScenario> generator)
        {
            Stop(previous);
            return Play(generator());
        }

        /// <summary>
        /// A missing scenario counts as complete.
        /// </summary>
        public static bool IsComplete(SyncScenario scenario)
        {
            return scenario == null || scenario.IsComplete();
        }

        public static void Stop(SyncScenario scenario)
        {
            if (scenario != null)
            {
                scenario.Stop();
            }
        }

        private void stop(bool force)
        {
            bool running = this.started && !this.complete;

            this.runId++;
            this.complete = true;
            this.isPause = false;

            if (!running)
            {
                return;
            }

            if (this.currentItemStarted)
            {
                this.items[this.currentIndex].Stop();
            }

            if (this.onStopped != null)
            {
                this.onStopped(this, force);
            }
        }

        private IEnumerator run(int id)
        {
            while (this.currentIndex < this.items.Count)
            {
                while (this.isPause)
                {
                    yield return null;
                    if (id != this.runId)
                    {
                        yield break;
                    }
                }

                ISyncScenarioItem item = this.items[this.currentIndex];
                this.currentItemStarted = true;
                item.Play();

                // The item may have stopped or restarted this scenario from inside its Play.
                if (id != this.runId)
                {
                    yield break;
                }

                while (this.isPause || !item.IsComplete())
                {
                    yield return null;
                    if (id != this.runId)
                    {
                        yield break;
                    }
                }

                this.currentIndex++;
                this.currentItemStarted = false;
            }

            this.complete = true;
            if (this.onStopped != null)
            {
                this.onStopped(this, false);
            }
        }
    }
}
