/*
 * Loops a tap hint: a finger object is snapped to a start pose, tweened to an end position and
 * scale, held there and tweened back. Each frame, Update starts a new scenario when none exists or
 * the last one has completed. The cycle therefore repeats for as long as the component is enabled.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.UI.Teaching
{
    public class TapMarker : MonoBehaviour
    {
        [SerializeField] private GameObject finger;
        /// <summary>
        /// Start and end poses are in the finger's local space. The return tween goes back to
        /// startPos and startScale, so each cycle ends where the next one begins.
        /// </summary>
        [SerializeField] private Vector3 startPos = new Vector3(0f, 0f, 0f);
        [SerializeField] private float startPause = 0f;
        [SerializeField] private Vector3 startScale = new Vector3(1.2f, 1.2f, 1.2f);
        [SerializeField] private Vector3 endPos = new Vector3(0f, 20f, 0f);
        [SerializeField] private float endPause = 0.3f;
        [SerializeField] private Vector3 endScale = new Vector3(1f, 1f, 1f);
        [SerializeField] private float durationIn = 0.5f;
        [SerializeField] private float durationOut = 0.5f;

        private SyncScenario animationScenario;

        private void Update()
        {
            if (animationScenario == null || animationScenario.IsComplete())
            {
                animationScenario = SyncCode.RunScenarioInstance(animationScenario, generateAnimationScenario);
            }
        }

        private SyncScenario generateAnimationScenario()
        {
            // With the default values, one cycle takes 0 + 0.5 + 0.3 + 0.5 = 1.3 s before Update
            // can restart it.
            return new SyncScenario(new ISyncScenarioItem[]
            {
                new TimeWaiterScenarioItem(startPause),
                new ActionScenarioItem(()=>
                {
                    finger.transform.localPosition = startPos;
                    finger.transform.localScale = startScale;
                }),
                new CompositeItem(new ISyncScenarioItem[]
                {
                    new MoveTween(finger, endPos, durationIn),
                    new ScaleTween(finger, endScale, durationIn)
                }),
                new TimeWaiterScenarioItem(endPause),
                new CompositeItem(new ISyncScenarioItem[]
                {
                    new MoveTween(finger, startPos, durationOut),
                    new ScaleTween(finger, startScale, durationOut)
                })
            });
        }
    }
}
