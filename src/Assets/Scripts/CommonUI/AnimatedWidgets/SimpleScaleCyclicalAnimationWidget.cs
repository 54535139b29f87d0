using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.CommonUI.AnimatedWidgets
{
    /// <summary>
    /// Pulses its object: scales it up to PulseScale times its own scale and back, one iteration
    /// after another, until stopped. The start state decides whether it pulses from Awake.
    /// </summary>
    public class SimpleScaleCyclicalAnimationWidget : MonoBehaviour
    {
        [SerializeField] private CyclicalAnimationWidgetStateType startState = CyclicalAnimationWidgetStateType.ACTIVE;
        [SerializeField] private float pulseScale = 1.1f;
        [SerializeField] private float halfPeriod = 0.4f;

        private Vector3 defaultScale;
        private SyncScenario animationScenario;
        private bool active;

        private void Awake()
        {
            defaultScale = transform.localScale;
            if (startState == CyclicalAnimationWidgetStateType.ACTIVE)
            {
                StartAnimation();
            }
        }

        private void Update()
        {
            if (active && SyncScenario.IsComplete(animationScenario))
            {
                animationScenario = SyncCode.RunScenarioInstance(animationScenario, generateIterationScenario);
            }
        }

        /// <summary>
        /// True while the widget is not pulsing.
        /// </summary>
        public bool IsComplete()
        {
            return !active;
        }

        /// <summary>
        /// fromDefaultScale puts the object back to its own scale before the first pulse.
        /// </summary>
        public void StartAnimation(bool fromDefaultScale = false)
        {
            if (fromDefaultScale)
            {
                transform.localScale = defaultScale;
            }

            active = true;
        }

        /// <summary>
        /// The current pulse is cut short; toDefaultScale puts the object back to its own scale,
        /// otherwise it stays at the scale it had.
        /// </summary>
        public void StopAnimation(bool toDefaultScale = false)
        {
            active = false;
            SyncScenario.Stop(animationScenario);
            animationScenario = null;
            if (toDefaultScale)
            {
                transform.localScale = defaultScale;
            }
        }

        private SyncScenario generateIterationScenario()
        {
            return new SyncScenario(
                new ScaleTween(gameObject, defaultScale * pulseScale, halfPeriod, EaseType.SineOut),
                new ScaleTween(gameObject, defaultScale, halfPeriod, EaseType.SineIn));
        }
    }
}
