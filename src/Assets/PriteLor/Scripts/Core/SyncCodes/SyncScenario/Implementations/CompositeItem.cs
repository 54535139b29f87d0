/*
 * Groups scenario items into one step that runs them side by side. Play starts every unfinished
 * child, Pause pauses them, and the group is complete only when every child is complete. A time
 * manager assigned to the group is passed on to each child that is time dependent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl;
using Assets.DravonexFramework.Scripts.Core.TimeUtils;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    public class CompositeItem : ISyncScenarioItem, ITimeDependent
    {
        protected IList<ISyncScenarioItem> items;

        /// <summary>
        /// The IList overload removes null entries from the given list in place, while the other
        /// two overloads copy their input first. Stepping the index back after RemoveAt rechecks
        /// the slot that shifted down, so [a, null, null, b] becomes [a, b].
        /// </summary>
        public CompositeItem(IList<ISyncScenarioItem> items)
        {
            this.items = items;
            for (int i = 0; i < this.items.Count; ++i)
            {
                if(this.items[i] == null)
                {
                    this.items.RemoveAt(i);
                    --i;
                }
            }
        }
        
        public CompositeItem(IEnumerable<ISyncScenarioItem> items) : this(new List<ISyncScenarioItem>(items)) { }

        public CompositeItem(params ISyncScenarioItem[] items) : this(new List<ISyncScenarioItem>(items)) { }

        private IDravonexTimeManager timeManager;

        public IDravonexTimeManager TimeManager
        {
            get { return this.timeManager; }
            set
            {
                this.timeManager = value;
                for (int i = 0; i < this.items.Count; i++)
                {
                    if (this.items[i] is ITimeDependent)
                        (this.items[i] as ITimeDependent).TimeManager = this.timeManager;
                }
            }
        }

        public virtual void Play()
        {
            for (int i = 0; i < this.items.Count; i++)
            {
                // Skipping finished children lets Play also resume after Pause, replaying only the
                // children still in progress.
                if (!this.items[i].IsComplete())
                    this.items[i].Play();
            }
        }

        /// <summary>
        /// Stops every child, including children that have already finished.
        /// </summary>
        public virtual void Stop()
        {
            for (int i = 0; i < this.items.Count; i++)
            {
                this.items[i].Stop();
            }
        }

        public virtual void Pause()
        {
            for (int i = 0; i < this.items.Count; i++)
            {
                if (!this.items[i].IsComplete())
                    this.items[i].Pause();
            }
        }

        /// <summary>
        /// An empty group reports complete at once.
        /// </summary>
        public virtual bool IsComplete()
        {
            for (int i = 0; i < this.items.Count; i++)
            {
                if (!this.items[i].IsComplete())
                    return false;
            }
            return true;
        }
    }
}
