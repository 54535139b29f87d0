using System;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// Builds its item at the first Play, so the item sees the state of that moment, and then acts
    /// as that item. A generator that returns null completes it at once.
    /// </summary>
    public class LazyScenarioItem : ISyncScenarioItem
    {
        private readonly Func<ISyncScenarioItem> itemGenerator;

        private ISyncScenarioItem item;
        private bool generated;

        public LazyScenarioItem(Func<ISyncScenarioItem> itemGenerator)
        {
            this.itemGenerator = itemGenerator;
        }

        public bool IsComplete()
        {
            return this.generated && (this.item == null || this.item.IsComplete());
        }

        public void Play()
        {
            if (!this.generated)
            {
                this.generated = true;
                this.item = this.itemGenerator();
            }

            if (this.item != null)
            {
                this.item.Play();
            }
        }

        public void Stop()
        {
            if (this.item != null)
            {
                this.item.Stop();
            }
        }

        public void Pause()
        {
            if (this.item != null)
            {
                this.item.Pause();
            }
        }
    }
}
