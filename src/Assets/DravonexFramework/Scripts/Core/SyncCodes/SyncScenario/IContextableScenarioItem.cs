/*
 * A scenario item that is played with a scenario context passed in.
 */
namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario
{
    public interface IContextableScenarioItem
    {
        void Play(IScenarioContext scenarioContext);
    }
}
