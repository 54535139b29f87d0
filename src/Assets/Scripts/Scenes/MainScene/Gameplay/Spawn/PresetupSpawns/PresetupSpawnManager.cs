using System;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns.Impl;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    /// <summary>
    /// Runs the scripted spawns between the normal waves: a level's bosses and custom messages.
    /// The bosses of one level all start together, each after its own ShowPause. The boss shapes
    /// and routines of the played location are loaded once by LoadLocationBosses.
    /// </summary>
    public class PresetupSpawnManager
    {
        private static Dictionary<int, List<BossLifeAction>> bossActionTypes = new Dictionary<int, List<BossLifeAction>>();
        private static Dictionary<int, List<List<int>>> bossViewTypes = new Dictionary<int, List<List<int>>>();

        private CreepsPoolController creepPool;
        private int waveIndex;
        private Action<Creep> onCreepStartFallCallback;
        private Action<Creep> endCreepFallCallback;
        private Action<Creep> onCreepEndLifeCallback;
        private Func<CreepType, float, float> getCreepMovingDelay;

        private List<PresetupSpawn> spawns = new List<PresetupSpawn>();

        public PresetupSpawnManager(CreepsPoolController creepPool,
                                    int waveIndex,
                                    Action<Creep> onCreepStartFallCallback,
                                    Action<Creep> endCreepFallCallback,
                                    Action<Creep> onCreepEndLifeCallback,
                                    Func<CreepType, float, float> getCreepMovingDelay)
        {
            this.creepPool = creepPool;
            this.waveIndex = waveIndex;
            this.onCreepStartFallCallback = onCreepStartFallCallback;
            this.endCreepFallCallback = endCreepFallCallback;
            this.onCreepEndLifeCallback = onCreepEndLifeCallback;
            this.getCreepMovingDelay = getCreepMovingDelay;
        }

        /// <summary>
        /// Takes the boss shapes and routines of every dungeon of the location, so a dungeon may
        /// use a shape that another dungeon of the same location defines.
        /// </summary>
        public static void LoadLocationBosses(int locationIndex)
        {
            var location = PresetupLocations.Instance.GetLocation(locationIndex);

            bossActionTypes = location.GetBossActionTypes();
            bossViewTypes = location.GetBossViewTypes();
        }

        public bool IsComplete()
        {
            return spawns.TrueForAll(spawn => !spawn.Playing);
        }

        public void Pause()
        {
            foreach (var spawn in spawns)
                spawn.Pause();
        }

        public void UnPause()
        {
            foreach (var spawn in spawns)
                spawn.UnPause();
        }

        public void Stop()
        {
            foreach (var spawn in spawns)
                spawn.Stop();

            spawns.Clear();
        }

        public void SpawnCustomMessage(List<List<int>> rows)
        {
            var timing = new BossTimingSettings();
            var spawn = new MessagePresetupSpawn(creepPool, waveIndex, onCreepStartFallCallback, endCreepFallCallback, onCreepEndLifeCallback, getCreepMovingDelay);

            addSpawn(spawn);
            spawn.Spawn(getFallDuration(timing), timing.FallWaveDelay, timing.FallFactorDelta, timing.FallCommonDelay, rows);
        }

        /// <summary>
        /// A boss whose shape the location doesn't hold is skipped; a boss with no routine only
        /// shows and hides. A null level spawns nothing.
        /// </summary>
        public void SpawnDungeonLevelBoss(PresetupDungeonLevel level)
        {
            if (level == null)
                return;

            foreach (var boss in level.Bosses)
            {
                if (!bossViewTypes.ContainsKey(boss.ViewType))
                {
                    DebugController.LogWarning("PresetupSpawnManager.SpawnDungeonLevelBoss() - unknown boss view #" + boss.ViewType);
                    continue;
                }

                var lifeActions = bossActionTypes.ContainsKey(boss.ActionType) ? bossActionTypes[boss.ActionType] : new List<BossLifeAction>();
                var timing = boss.TimingSettings;
                var spawn = new BossPresetupSpawn(creepPool, waveIndex, onCreepStartFallCallback, endCreepFallCallback, onCreepEndLifeCallback, getCreepMovingDelay);

                addSpawn(spawn);
                spawn.Spawn(timing.ShowPause,
                            getFallDuration(timing),
                            timing.FallWaveDelay,
                            timing.FallFactorDelta,
                            timing.FallCommonDelay,
                            boss.LazerSettings,
                            bossViewTypes[boss.ViewType],
                            lifeActions,
                            boss.ShowMode,
                            boss.HideMode,
                            boss.ShowShift,
                            timing.NeonDelay,
                            boss.BossModeOff);
            }
        }

        private void addSpawn(PresetupSpawn spawn)
        {
            spawns.RemoveAll(s => !s.Playing);
            spawns.Add(spawn);
        }

        /// <summary>
        /// Scripted creeps fall at the paywall pace scaled by the boss's FallDurationFactor.
        /// </summary>
        private float getFallDuration(BossTimingSettings timing)
        {
            return SettingsSingleton<PresetupLocationsSettings, PresetupLocationsSettings.PathSettings>.Instance.DurationPaywall * timing.FallDurationFactor;
        }
    }
}
