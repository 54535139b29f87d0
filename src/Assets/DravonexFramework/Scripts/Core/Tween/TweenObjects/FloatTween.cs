using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects
{
    /// <summary>
    /// Tweens the float values of the target that the tween type names; a value provider is tweened
    /// as it is. Without a duration the value is set at once.
    /// </summary>
    public class FloatTween : FloatTweenObject
    {
        public FloatTween(object target, float endValue, TweenType tweenType)
            : this(target, endValue, 0f, EaseType.Linear, tweenType)
        {
        }

        public FloatTween(object target, float endValue, float duration, EaseType easeType, TweenType tweenType)
            : base(target, tweenType, endValue, duration, TweenPerformer.Ease[easeType], TweenEndValueType.To, null)
        {
        }
    }
}
