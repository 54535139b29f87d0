/*
 * Gives TweenObject its Vector3 arithmetic. Shift end values add per component, and easing calls
 * the float ease function once per axis with the same time and duration, so x, y and z follow one
 * curve between their own ends.
 */
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects
{
    /// <summary>
    /// A tween of Vector3 values, eased per component.
    /// </summary>
    public abstract class Vector3TweenObject : TweenObject<Vector3>
    {
        protected Vector3TweenObject(object target, TweenType tweenType, Vector3 value, float duration, EaseFunction easeFunction, TweenEndValueType endValueType, Callback onComplete)
            : base(target, tweenType, value, duration, easeFunction, endValueType, onComplete)
        {
        }

        protected override Vector3 add(Vector3 a, Vector3 b)
        {
            return a + b;
        }

        protected override Vector3 ease(EaseFunction function, float time, Vector3 startValue, Vector3 endValue, float duration)
        {
            // Each axis is eased on its own, so a rotation tween moves its Euler angles as plain
            // numbers rather than along the shortest turn.
            return new Vector3(
                function(time, startValue.x, endValue.x, duration),
                function(time, startValue.y, endValue.y, duration),
                function(time, startValue.z, endValue.z, duration));
        }
    }
}
