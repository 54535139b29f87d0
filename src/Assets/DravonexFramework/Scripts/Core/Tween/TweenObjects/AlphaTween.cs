/*
 * Builds tweens of type Alpha on a target object; every constructor ends at the FloatTweenObject
 * constructor with a ready ease function, so the overloads differ only in how that function and
 * the duration are given.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators.SimulateFunctions;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects
{
    /// <summary>
    /// Tweens the alpha of the target's widgets or panels. Without a duration the alpha is set at
    /// once.
    /// </summary>
    public class AlphaTween : FloatTweenObject
    {
        /// <summary>
        /// Passes a duration of zero and Linear easing, so only the end value, its type and the
        /// callback are chosen.
        /// </summary>
        public AlphaTween(object target, float endValue, TweenEndValueType endValueType, Callback onComplete = null)
            : this(target, endValue, 0f, EaseType.Linear, endValueType, onComplete)
        {
        }

        public AlphaTween(object target, float endValue, float duration = 0f, EaseType easeType = EaseType.Linear, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : this(target, endValue, duration, TweenPerformer.Ease[easeType], endValueType, onComplete)
        {
        }

        /// <summary>
        /// The simulate function's Invoke is passed as the ease function, so it is used in place of
        /// a curve picked by EaseType.
        /// </summary>
        public AlphaTween(object target, float endValue, float duration, ISimulateFunction simulateFunction, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : this(target, endValue, duration, simulateFunction.Invoke, endValueType, onComplete)
        {
        }

        public AlphaTween(object target, float endValue, float duration, EaseFunction easeFunction, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : base(target, TweenType.Alpha, endValue, duration, easeFunction, endValueType, onComplete)
        {
        }

        /// <summary>
        /// Builds the tween and starts it in one call, returning the tween so the caller can keep
        /// it and later pause or stop it.
        /// </summary>
        public static AlphaTween Play(object target, float endValue, float duration, EaseType easeType = EaseType.Linear, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
        {
            return new AlphaTween(target, endValue, duration, easeType, endValueType, onComplete).PlayAndReturnSelf();
        }
    }
}
