using System;
using System.Collections;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// A coroutine item whose coroutine is built only when the item plays, so it sees the state of
    /// that moment; a generator that returns null completes the item at once. Built with
    /// uninterruptible set, it refuses a scenario's Interrupt.
    /// </summary>
    public class LazyCoroutineScenarioItem : CoroutineScenarioItem, ISyncScenarioInterruptable
    {
        private readonly bool uninterruptible;

        public LazyCoroutineScenarioItem(Func<IEnumerator> coroutineGenerator, bool uninterruptible = false) : base(coroutineGenerator)
        {
            this.uninterruptible = uninterruptible;
        }

        public bool IsCanBeInterrupted()
        {
            return !this.uninterruptible;
        }
    }
}
