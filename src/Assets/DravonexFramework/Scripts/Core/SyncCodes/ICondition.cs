/*
 * A condition with a single check, IsTriggered, that returns whether it has fired.
 */
namespace Assets.DravonexFramework.Scripts.Core.SyncCodes
{
    public interface ICondition
    {
        bool IsTriggered();
    }
}
