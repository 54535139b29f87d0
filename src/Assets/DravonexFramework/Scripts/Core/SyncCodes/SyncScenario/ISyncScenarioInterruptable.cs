/*
 * Lets a scenario item report, as a bool, whether it may be interrupted.
 */
namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario
{
    public interface ISyncScenarioInterruptable
    {
        bool IsCanBeInterrupted();
    }
}
