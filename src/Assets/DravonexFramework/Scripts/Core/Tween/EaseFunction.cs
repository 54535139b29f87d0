/*
 * Easing signature: from elapsed time, start value, end value and duration, it returns the eased
 * value.
 */
namespace Assets.DravonexFramework.Scripts.Core.Tween
{
    public delegate float EaseFunction(float curTime, float startValue, float endValue, float duration);
}
