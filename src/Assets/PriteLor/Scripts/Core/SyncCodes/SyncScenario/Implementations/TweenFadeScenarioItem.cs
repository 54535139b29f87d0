using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations
{
    /// <summary>
    /// Fades the widgets of the given objects to the given alpha over the duration.
    /// </summary>
    public class TweenFadeScenarioItem : AlphaTween
    {
        public TweenFadeScenarioItem(IEnumerable<GameObject> targets, float alpha, float duration, EaseType easeType)
            : base(targets, alpha, duration, easeType, TweenEndValueType.To)
        {
        }
    }
}
