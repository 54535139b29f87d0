/*
 * Drives one neon widget for creeps, reachable through a static Instance that is set in Awake.
 * Awake first runs a scenario that sets the widget's alpha to 0. Each frame, Update checks whether
 * the current scenario is missing or complete, and if so builds a new one that tweens the widget
 * through every configured color in order. Each color takes 0.5s and is followed by a 0.3s pause,
 * so the colors cycle for as long as the object updates. NeonColor reads the widget's current
 * color.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.Base;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps
{
    public class GlobalCreepNeonProvider : MonoBehaviour
    {
        public static GlobalCreepNeonProvider Instance { get; protected set; }

        [SerializeField]
        private UIWidget neonWidget;

        [SerializeField]
        private List<Color> neonColors;

        private SyncScenario lightScenario;

        public Color NeonColor { get { return neonWidget.color; } }

		void Awake()
        {
            // The last instance to wake replaces any earlier one.
            Instance = this;

            lightScenario = SyncCode.RunScenarioInstance(lightScenario, () =>
            {
                SyncScenario scenario = new SyncScenario(new ISyncScenarioItem[] {

                     new AlphaTween(neonWidget, 0, TweenEndValueType.To),

                });

                return scenario;
            });
        }

		void Update ()
        {
            if (lightScenario == null || lightScenario.IsComplete())
            {
                List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>();

                foreach (var color in neonColors)
                {
                    scenarioItems.Add(new ColorTween(neonWidget, color, 0.5f, EaseType.Linear, TweenEndValueType.To));

                    scenarioItems.Add(new TimeWaiterScenarioItem(0.3f));
                }

                // Example: three colors give a cycle of 3 × (0.5 + 0.3) = 2.4 seconds before the
                // next rebuild.
                lightScenario = SyncCode.RunScenarioInstance(lightScenario, () =>
                {
                    SyncScenario scenario = new SyncScenario(scenarioItems);
                    return scenario;
                });
            }
        }
	}
}
