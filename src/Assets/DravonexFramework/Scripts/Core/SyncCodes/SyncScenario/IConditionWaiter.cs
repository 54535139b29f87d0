namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario
{
    /// <summary>
    /// A scenario item that waits on a condition; IsTriggered tells whether the condition holds.
    /// </summary>
    public interface IConditionWaiter : ISyncScenarioItem, ICondition
    {
    }
}
