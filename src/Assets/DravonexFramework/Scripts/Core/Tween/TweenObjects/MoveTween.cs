/*
 * Builds Vector3 tweens of a target's position. TweenSpace.Global chooses the world move type and
 * any other space chooses the local one. The short constructor gives a zero-duration linear tween,
 * and Play builds a tween and starts it in one call.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects
{
    /// <summary>
    /// Moves the target's position, local or in the world. Without a duration the position is set
    /// at once.
    /// </summary>
    public class MoveTween : Vector3TweenObject
    {
        /// <summary>
        /// With a duration of 0, Simulate at time 0 already meets time &gt;= Duration, so the first
        /// step sets the end position.
        /// </summary>
        public MoveTween(object target, Vector3 endValue, TweenSpace tweenSpace, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : this(target, endValue, 0f, EaseType.Linear, tweenSpace, endValueType, onComplete)
        {
        }

        /// <summary>
        /// Only Global maps to TweenType.Move. Local, the default, maps to MoveLocal, which
        /// ValueProviderBuilder backs with transform.localPosition.
        /// </summary>
        public MoveTween(object target, Vector3 endValue, float duration, EaseType easeType = EaseType.Linear, TweenSpace tweenSpace = TweenSpace.Local, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : base(target, tweenSpace == TweenSpace.Global ? TweenType.Move : TweenType.MoveLocal, endValue, duration, TweenPerformer.Ease[easeType], endValueType, onComplete)
        {
        }

        public static MoveTween Play(object target, Vector3 endValue, float duration, EaseType easeType = EaseType.Linear, TweenSpace tweenSpace = TweenSpace.Local, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
        {
            return new MoveTween(target, endValue, duration, easeType, tweenSpace, endValueType, onComplete).PlayAndReturnSelf();
        }
    }
}
