/*
 * Overrides only the iteration scenario: a single local-space rotation of content by angle over
 * duration. The defaults give a full 360-degree turn around Z in 0.5 time units per iteration.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.CommonUI.Widgets;
using UnityEngine;

namespace Assets.Scripts.CommonUI.CyclicalAnimations
{
    public class CyclicalShiftRotateAnimation : CyclicalAnimation
    {
        [SerializeField] private GameObject content;
        [SerializeField] private Vector3 angle = new Vector3(0, 0, 360);
        [SerializeField] private float duration = 0.5f;
        [SerializeField] private EaseType easing = EaseType.Linear;

        protected override SyncScenario generateIterationAnimScenario()
        {
            return new SyncScenario(
                new RotationTween(content, angle, duration, easing, TweenSpace.Local, null)
                );
        }
    }
}
