using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators.SimulateFunctions;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects
{
    /// <summary>
    /// Turns the target by the given Euler angles from where it stands, locally or in the world;
    /// angles past a full turn spin it round more than once.
    /// </summary>
    public class RotationTween : Vector3TweenObject
    {
        public RotationTween(object target, Vector3 angles, float duration, EaseType easeType, TweenSpace tweenSpace = TweenSpace.Local, Callback onComplete = null)
            : base(target, getTweenType(tweenSpace), angles, duration, TweenPerformer.Ease[easeType], TweenEndValueType.Shift, onComplete)
        {
        }

        public RotationTween(object target, Vector3 angles, float duration, ISimulateFunction simulateFunction, TweenSpace tweenSpace = TweenSpace.Local, Callback onComplete = null)
            : base(target, getTweenType(tweenSpace), angles, duration, simulateFunction.Invoke, TweenEndValueType.Shift, onComplete)
        {
        }

        private static TweenType getTweenType(TweenSpace tweenSpace)
        {
            return tweenSpace == TweenSpace.Global ? TweenType.Rotation : TweenType.RotationLocal;
        }
    }
}
