/*
 * Rotates its transform in local space from startAngle by shiftAngle over duration, using the
 * eased function from Function, and can repeat. Play stops any running scenario, snaps the
 * rotation back to startAngle, then runs a scenario of the rotation tween followed by an action
 * that calls Play again when loop is set. With onEnable set, playback starts automatically from
 * Start and OnEnable.
 */
using Assets.DravonexFramework.Scripts.Core.DravonexMath;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.PriteLor.Scripts.UI.Widgets.AnimatedWidgets
{
    public class RotationTweenWidget : MonoBehaviour
    {
        [SerializeField]
        private Vector3 startAngle;
        [SerializeField]
        private Vector3 shiftAngle;
        [SerializeField]
        private float duration;
        [SerializeField]
        private bool loop;
        [SerializeField]
        private bool onEnable;
        public SimulateFunctionProvider Function;
        private SyncScenario scenario;

        /// <summary>
        /// On the first activation both Start and OnEnable call Play; the second call stops the
        /// first scenario and starts again from startAngle.
        /// </summary>
        void Start()
        {
            if (onEnable)
            {
                Play();
            }
        }

        void OnEnable()
        {
            if (onEnable)
            {
                Play();
            }
        }


        [ContextMenu("Play")]
        public void Play()
        {
            if (scenario != null)
            {
                scenario.Stop();
            }
            // The start rotation is set before the tween is built, so shiftAngle is applied
            // relative to startAngle and not to wherever the last run stopped.
            SetStartValue();

            scenario = new SyncScenario(GetScenarioItem(), new Core.SyncCodes.SyncScenario.Implementations.ActionScenarioItem(() =>
                                                                                                     {
                                                                                                         if (loop)
                                                                                                         {
                                                                                                             Play();
                                                                                                         }
                                                                                                     }));
            scenario.Play();
        }

        public ISyncScenarioItem GetScenarioItem()
        {
            // Function must be assigned, because its SimulateFunction is read every time a tween
            // is built.
            return new RotationTween(transform, shiftAngle, duration, Function.SimulateFunction, TweenSpace.Local);
        }

        public void SetStartValue()
        {
            transform.localRotation = Quaternion.Euler(startAngle);
        }
    }
}
