using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects
{
    /// <summary>
    /// Tweens the width and height of the target's widgets. Without a duration the size is set at
    /// once.
    /// </summary>
    public class SizeTween : Vector2TweenObject
    {
        public SizeTween(object target, Vector2 endValue, TweenEndValueType endValueType, Callback onComplete = null)
            : this(target, endValue, 0f, EaseType.Linear, endValueType, onComplete)
        {
        }

        public SizeTween(object target, Vector2 endValue, float duration = 0f, EaseType easeType = EaseType.Linear, TweenEndValueType endValueType = TweenEndValueType.To, Callback onComplete = null)
            : base(target, TweenType.Size2D, endValue, duration, TweenPerformer.Ease[easeType], endValueType, onComplete)
        {
        }
    }
}
