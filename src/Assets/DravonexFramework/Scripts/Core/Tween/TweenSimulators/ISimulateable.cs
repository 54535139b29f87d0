/*
 * A loggable object with a parameterless Init step and a Simulate step that takes a float time.
 */
namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators
{
    public interface ISimulateable : global::DravonexFramework.ILogContext
    {
        void Simulate(float time);

        void Init();
    }
}
