/*
 * Gives TweenObject its float arithmetic. Shift end values come from plain addition, and easing
 * passes the single float straight to the ease function.
 */
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects
{
    /// <summary>
    /// A tween of float values.
    /// </summary>
    public abstract class FloatTweenObject : TweenObject<float>
    {
        protected FloatTweenObject(object target, TweenType tweenType, float value, float duration, EaseFunction easeFunction, TweenEndValueType endValueType, Callback onComplete)
            : base(target, tweenType, value, duration, easeFunction, endValueType, onComplete)
        {
        }

        protected override float add(float a, float b)
        {
            // With Shift, a start of 2 and a value of 3 ends the tween at 5.
            return a + b;
        }

        protected override float ease(EaseFunction function, float time, float startValue, float endValue, float duration)
        {
            return function(time, startValue, endValue, duration);
        }
    }
}
