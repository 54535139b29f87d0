/*
 * State machine condition tested against an entity of type T.
 */
namespace Assets.DravonexFramework.Scripts.Core.FiniteStateMachine
{
    public interface IFSMCondition<T>
    {
        bool IsTriggered(T entity);
    }
}
