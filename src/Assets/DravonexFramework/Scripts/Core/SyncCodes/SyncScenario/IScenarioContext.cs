namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario
{
    /// <summary>
    /// Marks the state a scenario shares with its contextable items.
    /// </summary>
    public interface IScenarioContext
    {
    }
}
