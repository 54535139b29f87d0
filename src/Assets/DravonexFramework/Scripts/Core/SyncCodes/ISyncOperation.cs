/*
 * Base of the sync code: a loggable operation whose IsComplete reports whether it has finished.
 */
using DravonexFramework;

namespace Assets.DravonexFramework.Scripts.Core.SyncCodes
{
    public interface ISyncOperation : ILogContext
    {
        bool IsComplete();
    }
}
