using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// Scales the target to the given scale over the duration.
    /// </summary>
    public class TweenScaleToScenarioItem : ScaleTween
    {
        public TweenScaleToScenarioItem(GameObject target, Vector3 scale, float duration, EaseType easeType)
            : base(target, scale, duration, easeType, TweenEndValueType.To)
        {
        }
    }
}
