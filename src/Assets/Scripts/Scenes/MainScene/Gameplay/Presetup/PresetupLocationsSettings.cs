/*
 * Holds serialized base cooldown and duration values for paywall spawning and turns them into a
 * two-step spawn schedule. GetSpawnPeriodsSequence splits a total duration between a
 * ChartSpawnPeriod and a PaywallSpawnPeriod and scales the base values by start and end factors
 * from the caller. The paywall period reuses the end values of the chart period.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.DravonexMath.Functions;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming.SpawnPeriods;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup

{

    /// <summary>
    /// Loaded as a settings singleton from the folder and file name that PathSettings returns.
    /// </summary>
    public class PresetupLocationsSettings : SettingsSingleton<PresetupLocationsSettings, PresetupLocationsSettings.PathSettings>

    {

        public class PathSettings : ISettingsPath
        {
            public string GetFolder()
            {
                return "Settings";
            }

            public string GetFileName()
            {
                return "PresetupLocationsSettings";
            }
        }

        [SerializeField] private float cooldawnPaywall;
        [SerializeField] private float durationPaywall;
        /// <summary>
        /// Passed to the chart period together with the cooldown and duration ranges; the paywall
        /// period receives neither.
        /// </summary>
        [SerializeField] private PiecewiseFloatFunction cooldownTimeFactor;
        [SerializeField] private PiecewiseFloatFunction durationTimeFactor;

        public float CooldawnPaywall { get { return cooldawnPaywall; } }
        public float DurationPaywall { get { return durationPaywall; } }


        /// <summary>
        /// The returned list always has two entries, with the chart period first.
        /// </summary>
        public IList<ISpawnPeriod> GetSpawnPeriodsSequence(float totalDuration, float chartsPeriodFactor,
        float startCooldawnFactor, float endCooldawnFactor, float startDurationFactor, float endDurationFactor)
        {
            IList<ISpawnPeriod> result = new List<ISpawnPeriod>();

            // Shares below 0.001 or above 0.999 snap to exactly 0 or 1, so the two shares still
            // add up to 1. For example, 0.75 with totalDuration 60 gives 45 for charts and 15 for
            // the paywall.
            var paywallPeriodFactor = 1 - chartsPeriodFactor;
            if (chartsPeriodFactor < 0.001f)
            {
                chartsPeriodFactor = 0f;
                paywallPeriodFactor = 1f;
            }

            if (chartsPeriodFactor > 0.999f)
            {
                chartsPeriodFactor = 1f;
                paywallPeriodFactor = 0f;
            }

            // Example: CooldawnPaywall 2 with startCooldawnFactor 1.5 and endCooldawnFactor 0.5
            // gives 3 and 1.
            var cooldawnPaywallStart = CooldawnPaywall * startCooldawnFactor;
            var cooldawnPaywallEnd = CooldawnPaywall * endCooldawnFactor;
            var durationPaywallStart = DurationPaywall * startDurationFactor;
            var durationPaywallEnd = DurationPaywall * endDurationFactor;

            result.Add(new ChartSpawnPeriod(totalDuration, totalDuration * chartsPeriodFactor, cooldawnPaywallStart, cooldawnPaywallEnd, cooldownTimeFactor, durationPaywallStart, durationPaywallEnd, durationTimeFactor));
            result.Add(new PaywallSpawnPeriod(totalDuration, totalDuration * paywallPeriodFactor, cooldawnPaywallEnd, durationPaywallEnd));

            return result;
        }
    }
}
