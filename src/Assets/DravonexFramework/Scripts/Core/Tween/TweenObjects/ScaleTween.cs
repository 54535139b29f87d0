/*
 * Builds tweens of a target's local scale, always with TweenType.Scale, which ValueProviderBuilder
 * maps to transform.localScale. The constructors differ only in how the curve is given: an
 * EaseType looked up in TweenPerformer.Ease, or an ISimulateFunction whose Invoke serves as the
 * ease function. Play builds a tween and starts it in one call.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators.SimulateFunctions;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects
{
    /// <summary>
    /// Scales the target. Without a duration the scale is set at once.
    /// </summary>
    public class ScaleTween : Vector3TweenObject
    {
        /// <summary>
        /// With zero duration, any simulated time, 0 included, yields the end scale at once.
        /// </summary>
        public ScaleTween(object target, Vector3 endValue, TweenEndValueType endValueType, Callback onComplete = null)
            : this(target, endValue, 0f, EaseType.Linear, endValueType, onComplete)
        {
        }

        public ScaleTween(object target, Vector3 endValue, float duration = 0f, EaseType easeType = EaseType.Linear, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : base(target, TweenType.Scale, endValue, duration, TweenPerformer.Ease[easeType], endValueType, onComplete)
        {
        }

        /// <summary>
        /// With Shift, a value of (1, 1, 1) on a start of (1, 1, 1) ends at (2, 2, 2), because the
        /// vectors add.
        /// </summary>
        public ScaleTween(object target, Vector3 endValue, float duration, ISimulateFunction simulateFunction, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : base(target, TweenType.Scale, endValue, duration, simulateFunction.Invoke, endValueType, onComplete)
        {
        }

        public static ScaleTween Play(object target, Vector3 endValue, float duration, EaseType easeType = EaseType.Linear, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
        {
            return new ScaleTween(target, endValue, duration, easeType, endValueType, onComplete).PlayAndReturnSelf();
        }
    }
}
