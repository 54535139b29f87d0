using System;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.SyncCodes
{
    /// <summary>
    /// Runs coroutines for code that isn't a MonoBehaviour (scenarios, their items and tweens), on
    /// an object that lives across scene loads.
    /// </summary>
    public class SyncCode : Singleton<SyncCode>
    {
        protected SyncCode()
        {
        }

        protected override void Init(GameObject root)
        {
        }

        /// <summary>
        /// Stops the scenario held so far and plays the one the generator builds in its place.
        /// </summary>
        public static SyncScenario.SyncScenario RunScenarioInstance(SyncScenario.SyncScenario scenario, Func<SyncScenario.SyncScenario> generator)
        {
            return SyncScenario.SyncScenario.Play(scenario, generator);
        }
    }
}
