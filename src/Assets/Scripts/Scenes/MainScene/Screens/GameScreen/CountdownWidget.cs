/*
 * Builds a countdown as a chain of scenario steps over a digit label and its shadow label.
 * GenerateTimerScenario makes one sub-scenario per tick, counting down from count to 1. Each tick
 * shrinks the digit, sets both texts, shows the digit, plays a tick sound, grows it back over the
 * given duration and hides it. The caller plays the returned scenario. HideTimer only deactivates
 * the digit object.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameScreen
{
    public class CountdownWidget : MonoBehaviour
    {
        [SerializeField]
        private UILabel digit;

        [SerializeField]
        private UILabel digitShadow;

        /// <summary>
        /// For example, count 3 gives ticks showing 3, 2, 1, and a count of 0 or less gives an
        /// empty scenario. duration is the grow time of each tick, not the total time.
        /// </summary>
        public SyncScenario GenerateTimerScenario(int count, float duration)
        {
            List<ISyncScenarioItem> items = new List<ISyncScenarioItem>();

            for (int i = 0; i < count; i++)
            {
                // Only the final tick (i == count - 1, showing 1) gets a 0.2 s hold before the
                // digit is hidden.
                items.Add(this.generateTickScenario(count - i, duration, i == count - 1));
            }

            return new SyncScenario(items);
        }

        public void HideTimer()
        {
            this.digit.gameObject.SetActive(false);
        }

        private SyncScenario generateTickScenario(int number, float duration, bool last)
        {
            // This scale tween has no duration, so the digit is set to half scale before it is
            // made visible.
            return new SyncScenario(
                new ScaleTween(this.digit.gameObject, new Vector3(0.5f, 0.5f, 0.5f), Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.To),
                new ActionScenarioItem(() =>
                {
                    this.digit.text = string.Format("{0}", number);
                    this.digitShadow.text = string.Format("{0}", number);
                    this.digit.gameObject.SetActive(true);

                    CreepsSoundProvider.PlaySound(SoundType.TimerTick);
                }),
                new ScaleTween(this.digit.gameObject, new Vector3(1f, 1f, 1f), duration, Assets.DravonexFramework.Scripts.Core.Tween.EaseType.Linear, Assets.DravonexFramework.Scripts.Core.Tween.TweenEndValueType.To),
                new TimeWaiterScenarioItem(last? 0.2f : 0f),
                new ActionScenarioItem(() =>
                {
                    this.digit.gameObject.SetActive(false);
                }));
        }
    }
}
