/*
 * Tweens a Color on a target, supplying the base class with how two colors are added and how one
 * is eased.
 */
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base
{
    /// <summary>
    /// Tweens the color of the target's widgets, each channel eased on its own. Without a duration
    /// the color is set at once.
    /// </summary>
    public class ColorTween : TweenObject<Color>
    {
        public ColorTween(object target, Color endValue, TweenEndValueType endValueType, Callback onComplete = null)
            : this(target, endValue, 0f, EaseType.Linear, endValueType, onComplete)
        {
        }

        public ColorTween(object target, Color endValue, float duration = 0f, EaseType easeType = EaseType.Linear, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : base(target, TweenType.Color, endValue, duration, TweenPerformer.Ease[easeType], endValueType, onComplete)
        {
        }

        /// <summary>
        /// Unity's Color addition sums r, g, b and a separately, without clamping to 0..1.
        /// </summary>
        protected override Color add(Color a, Color b)
        {
            return a + b;
        }

        /// <summary>
        /// All four channels share the same time and curve; linear at half the duration from (0, 0,
        /// 0, 1) to (1, 0, 0, 0) gives (0.5, 0, 0, 0.5).
        /// </summary>
        protected override Color ease(EaseFunction function, float time, Color startValue, Color endValue, float duration)
        {
            return new Color(
                function(time, startValue.r, endValue.r, duration),
                function(time, startValue.g, endValue.g, duration),
                function(time, startValue.b, endValue.b, duration),
                function(time, startValue.a, endValue.a, duration));
        }
    }
}
