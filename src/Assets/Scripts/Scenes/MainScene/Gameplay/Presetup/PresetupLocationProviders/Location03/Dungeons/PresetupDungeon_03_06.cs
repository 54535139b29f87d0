/*
 * Builds a fixed one-level boss dungeon for location 03 from seven float settings and an invertor
 * flag. The constructor only stores these values. getDungeon then packs them into a DungeonConfig
 * and hands it, together with the location and dungeon indices and
 * PresetupLocation_03.BossTestMode, to the inherited getDungeonConfig. The level's timing and
 * spawn fields are filled from the config that call returns, not from the fields. The boss list,
 * the boss action list and the shape grids are hard-coded, and the dictionary keys in the last two
 * methods reuse integers that appear as boss arguments in getDungeon.
 */
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location03.Dungeons
{
    public class PresetupDungeon_03_06 : PresetupDungeonProvider
    {
        /// <summary>
        /// The only stored setting copied straight into the level; every other float goes through
        /// getDungeonConfig first.
        /// </summary>
        private float bossDuration;
        /// <summary>
        /// Like the factor fields below, this reaches the level only as part of the DungeonConfig
        /// passed to getDungeonConfig; the level reads it back as cfg.TotalDuration.
        /// </summary>
        private float totalDuration;
        private float chartsPeriodFactor;
        private float startCooldawnFactor;
        private float endCooldawnFactor;
        private float startDurationFactor;
        private float endDurationFactor;
        /// <summary>
        /// Defaults to true when omitted from the constructor; it ends up in
        /// SpawnSettings.InvertorsEnable through cfg.InvertorsEnable.
        /// </summary>
        private bool invertorsEnable;

        /// <summary>
        /// Arguments are stored as given, with no range checks; nothing is built until getDungeon
        /// is called.
        /// </summary>
        public PresetupDungeon_03_06(
            float bossDuration,
            float totalDuration,
            float chartsPeriodFactor,
            float startCooldawnFactor,
            float endCooldawnFactor,
            float startDurationFactor,
            float endDurationFactor,
            bool invertorsEnable = true)
        {
            this.bossDuration = bossDuration;
            this.totalDuration = totalDuration;
            this.chartsPeriodFactor = chartsPeriodFactor;
            this.startCooldawnFactor = startCooldawnFactor;
            this.endCooldawnFactor = endCooldawnFactor;
            this.startDurationFactor = startDurationFactor;
            this.endDurationFactor = endDurationFactor;
            this.invertorsEnable = invertorsEnable;
        }

        /// <summary>
        /// Builds a new PresetupDungeon on every call, so changing a field after construction
        /// affects later calls but not dungeons already returned.
        /// </summary>
        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
        {
            // The config side names drop the word Factor (StartCooldawn, EndDuration and so on),
            // and the level below adds it back (StartCooldawnFactor and so on), so renaming a
            // setting means updating both mappings.
            var cfg = getDungeonConfig(locationIndex, dungeonIndex, PresetupLocation_03.BossTestMode, new Common.Models.ServerVarSingletones.LevelsConfigs.DungeonConfig()
            {
                TotalDuration = totalDuration,
                ChartsPeriodFactor = chartsPeriodFactor,
                InvertorsEnable = invertorsEnable,
                StartCooldawn = startCooldawnFactor,
                EndCooldawn = endCooldawnFactor,
                StartDuration = startDurationFactor,
                EndDuration = endDurationFactor
            });

            // Marked BigBoss; the Simple provider in this folder uses Undefined for its two-boss
            // layout.
            return new PresetupDungeon
            {
                DungeonStyle = PresetupDungeonStyle.BigBoss,
                Levels = new List<PresetupDungeonLevel>()
                {
                    new PresetupDungeonLevel()
                    {
                        // The boss list holds seven entries. The first is a FlyWithNeon boss with
                        // first argument 0, second argument 14, default timing and the
                        // ExplodeDoubleAndPermanentHide hide mode. The six after it all hide with
                        // Fall, take an Index2 offset and pass false as the last flag. Of those
                        // six, the one with first argument 1 uses FallDurationFactor 3.5,
                        // FallWaveDelay 0 and ShowPause 20. The rest use 2.5 with ShowPause values
                        // of 10, 11.8, 12, 12 and 12.6, and only the last of them drops
                        // FallWaveDelay from 0.7 to 0.
                        BossDuration = bossDuration,
                        Bosses = new List<PresetupDungeonBoss>()
                        {
                            new PresetupDungeonBoss(
                                0,
                                14,
                                new BossTimingSettings(),
                                new BossLazerSettings(),
                                ShowBossCreepMode.FlyWithNeon,
                                HideBossCreepMode.ExplodeDoubleAndPermanentHide),

                            new PresetupDungeonBoss(
                               1,
                                0,
                                new BossTimingSettings()
                                {
                                    FallDurationFactor = 3.5f,
                                    FallWaveDelay = 0f,
                                    ShowPause = 20f,
                                    FallCommonDelay = 0.5f,
                                },

                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanent,
                                HideBossCreepMode.Fall,
                                new Index2(0, -1),
                                false),

                            new PresetupDungeonBoss(
                                15,
                                0,
                                new BossTimingSettings(){
                                    FallDurationFactor = 2.5f,
                                    FallWaveDelay = 0.7f,
                                    FallCommonDelay = 0.5f,
                                    ShowPause = 10f
                                },

                                new BossLazerSettings(),
                                ShowBossCreepMode.Fly,
                                HideBossCreepMode.Fall,
                                new Index2(1, -8),
                                false),

                            new PresetupDungeonBoss(
                                14,
                                0,
                                new BossTimingSettings(){
                                    FallDurationFactor = 2.5f,
                                    FallWaveDelay = 0.7f,
                                    FallCommonDelay = 0.5f,
                                    ShowPause = 11.8f
                                },

                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                new Index2(4, -7),
                                false),

                            new PresetupDungeonBoss(
                                14,
                                0,
                                new BossTimingSettings(){
                                    FallDurationFactor = 2.5f,
                                    FallWaveDelay = 0.7f,
                                    FallCommonDelay = 0.5f,
                                    ShowPause = 12f
                                },

                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                new Index2(2, -6),
                                false),

                            new PresetupDungeonBoss(
                                14,
                                0,
                                new BossTimingSettings(){
                                    FallDurationFactor = 2.5f,
                                    FallWaveDelay = 0.7f,
                                    FallCommonDelay = 0.5f,
                                    ShowPause = 12f
                                },

                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                new Index2(0, -4),
                                false),

                            new PresetupDungeonBoss(
                                14,
                                0,
                                new BossTimingSettings(){
                                    FallDurationFactor = 2.5f,
                                    FallWaveDelay = 0f,
                                    FallCommonDelay = 0.5f,
                                    ShowPause = 12.6f
                                },

                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                new Index2(-2, -5),
                                false),
                        },

                        TotalDuration = cfg.TotalDuration,
                        ChartsPeriodFactor = cfg.ChartsPeriodFactor,
                        SpawnSettings = new SpawnLevelsSettings()
                        {
                           InvertorsEnable = cfg.InvertorsEnable,
                        },

                        StartCooldawnFactor = cfg.StartCooldawn,
                        EndCooldawnFactor = cfg.EndCooldawn,
                        StartDurationFactor = cfg.StartDuration,
                        EndDurationFactor = cfg.EndDuration,
                    },
                },
            };
        }

        /// <summary>
        /// Returns one entry, keyed 14, which is the first argument of four bosses and the second
        /// argument of the first boss in getDungeon. Its fifteen actions mix nine
        /// BossMoveLifeAction steps, each with an Index2 and a float, and six BossShootLifeAction
        /// steps. The shoot steps carry LineShoot values 1, 8, 6 and 3 singly, then 6 with 8 and 1
        /// with 3 together. The move floats are 1, 1, 1, 0.5, 0.5, 1, 3, 0.3 and 0.5, totalling
        /// 8.8.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            // A new dictionary and new action lists are created on each call, so no instance is
            // shared between callers.
            return new Dictionary<int, List<BossLifeAction>>()
            {
                {
                    14,
                    new List<BossLifeAction>()
                    {
                        new BossMoveLifeAction(new Index2(0,1), 1f),
                        new BossShootLifeAction(new List<LineShoot>(){new LineShoot(1)}),
                        new BossShootLifeAction(new List<LineShoot>(){new LineShoot(8)}),
                        new BossMoveLifeAction(new Index2(1,0), 1f),
                        new BossMoveLifeAction(new Index2(-2,0), 1f),
                        new BossShootLifeAction(new List<LineShoot>(){new LineShoot(6)}),
                        new BossShootLifeAction(new List<LineShoot>(){new LineShoot(3)}),
                        new BossMoveLifeAction(new Index2(1,2), 0.5f),
                        new BossMoveLifeAction(new Index2(0,0), 0.5f),
                        new BossMoveLifeAction(new Index2(0,-2), 1f),
                        new BossMoveLifeAction(new Index2(0,3), 3f),
                        new BossMoveLifeAction(new Index2(0,-2), 0.3f),
                        new BossShootLifeAction(new List<LineShoot>(){new LineShoot(6), new LineShoot(8)}),
                        new BossShootLifeAction(new List<LineShoot>(){new LineShoot(1), new LineShoot(3)}),
                        new BossMoveLifeAction(new Index2(0,-3), 0.5f),
                    }
                },
            };
        }

        /// <summary>
        /// Two grids are keyed 1 and 15, the first arguments of the second and third bosses in
        /// getDungeon. Grid 1 has eight rows of ten values using only 0 and 4. Grid 15 has two rows
        /// of ten using only 0 and 1.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            // Bosses whose first argument is 0 or 14 get no grid from this method.
            return new Dictionary<int, List<List<int>>>()
            {
                {
                    1,//fall
                    new List<List<int>>()
                    {
                        new List<int>(){0, 0, 4, 0, 0, 0, 0, 4, 0, 0,},
                        new List<int>(){0, 0, 0, 4, 4, 4, 4, 0, 0, 0,},
                        new List<int>(){0, 0, 4, 4, 4, 4, 4, 4, 0, 0,},
                        new List<int>(){0, 4, 4, 0, 4, 4, 0, 4, 4, 0,},
                        new List<int>(){0, 4, 4, 4, 4, 4, 4, 4, 4, 0,},
                        new List<int>(){0, 0, 4, 4, 0, 0, 4, 4, 0, 0,},
                        new List<int>(){0, 4, 0, 4, 0, 0, 4, 0, 4, 0,},
                        new List<int>(){0, 4, 0, 0, 0, 0, 0, 0, 4, 0,}
                    }
                },
                {
                    15,
                    new List<List<int>>()
                    {
                        new List<int>(){0, 1, 0, 1, 0, 1, 0, 1, 0, 0,},
                        new List<int>(){0, 0, 1, 0, 1, 0, 1, 0, 0, 0,},
                    }
                }
            };
        }
    }
}
