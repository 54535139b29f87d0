/*
 * A step of a sync scenario that can be played, stopped and paused, with completion read through
 * IsComplete.
 */
namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario
{
    public interface ISyncScenarioItem : ISyncOperation
    {
        void Play();

        void Stop();

        void Pause();
    }
}
