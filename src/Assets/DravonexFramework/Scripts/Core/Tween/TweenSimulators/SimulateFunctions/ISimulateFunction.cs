/*
 * Loggable easing object whose Invoke takes the same four arguments as the EaseFunction delegate
 * and returns the eased value.
 */
using DravonexFramework;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators.SimulateFunctions
{
    public interface ISimulateFunction : ILogContext
    {
        float Invoke(float time, float startValue, float endValue, float duration);
    }
}
