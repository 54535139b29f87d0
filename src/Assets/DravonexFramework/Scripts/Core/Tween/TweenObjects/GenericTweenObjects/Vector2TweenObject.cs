/*
 * Gives TweenObject its Vector2 arithmetic. Shift end values add per component, and easing calls
 * the float ease function once per axis with the same time and duration, so x and y follow one
 * curve between their own ends.
 */
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects
{
    /// <summary>
    /// A tween of Vector2 values, eased per component.
    /// </summary>
    public abstract class Vector2TweenObject : TweenObject<Vector2>
    {
        protected Vector2TweenObject(object target, TweenType tweenType, Vector2 value, float duration, EaseFunction easeFunction, TweenEndValueType endValueType, Callback onComplete)
            : base(target, tweenType, value, duration, easeFunction, endValueType, onComplete)
        {
        }

        protected override Vector2 add(Vector2 a, Vector2 b)
        {
            return a + b;
        }

        protected override Vector2 ease(EaseFunction function, float time, Vector2 startValue, Vector2 endValue, float duration)
        {
            // Linearly eased from (0, 10) to (100, 20), the value halfway through is (50, 15).
            return new Vector2(
                function(time, startValue.x, endValue.x, duration),
                function(time, startValue.y, endValue.y, duration));
        }
    }
}
