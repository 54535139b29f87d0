/*
 * State machine state with enter, execute and exit steps for each entity.
 */
namespace Assets.DravonexFramework.Scripts.Core.FiniteStateMachine
{
    public interface IFSMState<T>
    {
        void Enter(T entity);
        void Execute(T entity);
        void Exit(T entity);
    }
}
