/*
 * Supplies the three scenarios of a pulsing scale animation on content. Start shrinks content to
 * outScale. Each iteration grows it to inScale, pauses, shrinks it back to outScale and pauses
 * again. Stop returns it to normalScale. Every tween uses TweenEndValueType.To with absolute
 * target scales, so an iteration begins from the outScale that start leaves behind. Each method
 * builds a new scenario on every call.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.CommonUI.Widgets;
using UnityEngine;

namespace Assets.Scripts.CommonUI.CyclicalAnimations
{
    public class CyclicalScaleAnimation : CyclicalAnimation
    {
        [SerializeField] private GameObject content;
        /// <summary>
        /// inScale and outScale are the upper and lower limits of the pulse.
        /// </summary>
        [SerializeField] private Vector3 inScale = new Vector3(1.1f, 1.1f, 1.1f);
        [SerializeField] private Vector3 normalScale = new Vector3(1f, 1f, 1f);
        [SerializeField] private Vector3 outScale = new Vector3(0.9f, 0.9f, 0.9f);

        [SerializeField] private float startDuration = 0.5f;
        [SerializeField] private float inDuration = 1f;
        [SerializeField] private float inPause = 0.1f;
        [SerializeField] private float outDuration = 1f;
        [SerializeField] private float outPause = 0.1f;
        [SerializeField] private float stopDuration = 0.5f;

        [SerializeField] private EaseType easeTypeStart = EaseType.Linear;
        [SerializeField] private EaseType easeTypeIn = EaseType.Linear;
        [SerializeField] private EaseType easeTypeOut = EaseType.Linear;
        [SerializeField] private EaseType easeTypeStop = EaseType.Linear;

        protected override SyncScenario generateStartAnimScenario()
        {
            return new SyncScenario(
                new ScaleTween(content, outScale, startDuration, easeTypeStart,
                    TweenEndValueType.To, null)
                );
        }

        protected override SyncScenario generateIterationAnimScenario()
        {
            return new SyncScenario(
                new ScaleTween(content, inScale, inDuration, easeTypeIn, TweenEndValueType.To, null),
                new TimeWaiterScenarioItem(inPause),
                new ScaleTween(content, outScale, outDuration, easeTypeOut, TweenEndValueType.To, null),
                new TimeWaiterScenarioItem(outPause)
                );
        }

        protected override SyncScenario generateStopAnimScenario()
        {
            // Uses its own duration and easing, independent of the iteration settings.
            return new SyncScenario(
                new ScaleTween(content, normalScale, stopDuration, easeTypeStop, TweenEndValueType.To, null)
                );
        }
    }
}
