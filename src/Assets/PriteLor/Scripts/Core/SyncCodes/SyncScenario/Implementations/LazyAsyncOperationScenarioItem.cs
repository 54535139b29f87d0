using System;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// Like AsyncOperationScenarioItem, but the operation is asked for at Play, so it can be one
    /// that only exists by then. It completes with that operation; a null operation completes it
    /// at once. Stop doesn't force completion.
    /// </summary>
    public class LazyAsyncOperationScenarioItem : ISyncScenarioItem
    {
        private readonly Func<ISyncOperation> operationGenerator;

        private bool started;
        private ISyncOperation syncOperation;

        public LazyAsyncOperationScenarioItem(Func<ISyncOperation> operationGenerator)
        {
            this.operationGenerator = operationGenerator;
        }

        public void Play()
        {
            this.started = true;
            this.syncOperation = this.operationGenerator();
        }

        public void Stop()
        {
        }

        public void Pause()
        {
        }

        public bool IsComplete()
        {
            return this.started && (this.syncOperation == null || this.syncOperation.IsComplete());
        }
    }
}
