/*
 * Pulses a group of glow objects in a loop. Each cycle fades to offColor, waits offPause, fades to
 * onColor, then waits onPause. Update starts a new cycle when the last one completes. Lock pauses
 * the running cycle and resumes it later.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Barier
{
    public class BarierGlowWidget : MonoBehaviour
    {
        [SerializeField] private List<GameObject> glows;

        /// <summary>
        /// By default "on" is white at about 21% alpha and "off" is fully transparent, so the glow
        /// never becomes opaque.
        /// </summary>
        [SerializeField] private Color onColor = new Color(1, 1, 1, 0.20784314f);
        [SerializeField] private Color offColor = new Color(1, 1, 1, 0);

        [SerializeField] private float onPause;
        [SerializeField] private float offPause;

        [SerializeField] private float onDuration = 1;
        [SerializeField] private float offDuration = 1;

        private SyncScenario glowScenario;

        void Update()
        {
            if (glowScenario == null || glowScenario.IsComplete())
            {
                // Starts the next cycle through SyncCode.RunScenarioInstance, which receives the
                // previous scenario and the generator that builds the new one.
                glowScenario = SyncCode.RunScenarioInstance(glowScenario, generateGlowScenario);
            }
        }

        public void Lock(bool state)
        {
            // Locking pauses only a cycle that is still running. Unlocking resumes only a paused
            // one, so unlocking without an earlier lock does nothing.
            if (state)
            {
                if (glowScenario != null && !glowScenario.IsComplete())
                {
                    glowScenario.Pause();
                }
            }
            else
            {
                if (glowScenario != null && glowScenario.IsPause)
                { 
                    glowScenario.Play();
                }
            }
        }

        /// <summary>
        /// Called for each new cycle, so changes to the serialized colors and timings take effect
        /// from the next cycle on.
        /// </summary>
        SyncScenario generateGlowScenario()
        {
            return new SyncScenario(
                new ColorTween(glows, offColor, offDuration),
                new TimeWaiterScenarioItem(offPause),
                new ColorTween(glows, onColor, onDuration),
                new TimeWaiterScenarioItem(onPause)
                );
        }
    }
}
