/*
 * Adapts a sync operation into a scenario step that only observes it. Play merely records that the
 * step started, and completion then follows the operation.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    public class AsyncOperationScenarioItem : ISyncScenarioItem
    {
        private bool started;
        private readonly ISyncOperation syncOperation;
        
        public AsyncOperationScenarioItem(ISyncOperation syncOperation)
        {
            started = false;
            this.syncOperation = syncOperation;
        }

        public void Play()
        {
            started = true;
        }
        
        public void Stop()
        {
        }

        public void Pause()
        {
        }

        public bool IsComplete()
        {
            // False before Play even if the operation is already done. After Play, a null
            // operation counts as finished immediately.
            return started && (syncOperation == null || syncOperation.IsComplete());
        }
    }
}
