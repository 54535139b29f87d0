/*
 * Builds a one-level small-boss dungeon for location 2 from the timing and spawn factors passed to
 * the constructor and a fixed list of bosses. getDungeon hands those factors to getDungeonConfig
 * as a default DungeonConfig, along with PresetupLocation_02.BossTestMode, and copies the returned
 * values into the level, so the level can end up with values other than the constructor's. Of the
 * four bosses, three have second numbers (20, 21, 22) that equal the keys in getBossActionTypes
 * and first numbers (6, 7, 8) that equal the keys in getBossViewTypes. The first boss, built with
 * 0 and 2, has an entry in neither dictionary.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Locations;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location02.Dungeons
{
    /// <summary>
    /// Supplies the dungeon layout, boss action scripts and boss view rows through three overrides
    /// of PresetupDungeonProvider.
    /// </summary>
    public class PresetupDungeon_02_05 : PresetupDungeonProvider
    {
        /// <summary>
        /// Copied straight into the level's BossDuration and never passed through getDungeonConfig,
        /// so nothing that config returns changes it.
        /// </summary>
        private float bossDuration;

        /// <summary>
        /// These remaining fields are only defaults for getDungeonConfig; the level uses whatever
        /// config it returns.
        /// </summary>
        private float totalDuration;
        private float chartsPeriodFactor;
        private float startCooldawnFactor;
        private float endCooldawnFactor;
        private float startDurationFactor;
        private float endDurationFactor;
        /// <summary>
        /// Ends up in SpawnSettings.InvertorsEnable, not on the level itself; it is true when the
        /// constructor gets no value for it.
        /// </summary>
        private bool invertorsEnable;

        /// <summary>
        /// Stores every argument unchanged, with no range checks; a zero or negative duration goes
        /// straight into the config defaults.
        /// </summary>
        public PresetupDungeon_02_05(float bossDuration, 
            float totalDuration, float chartsPeriodFactor, float startCooldawnFactor, float endCooldawnFactor, 
            float startDurationFactor, float endDurationFactor, bool invertorsEnable = true)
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
        /// locationIndex and dungeonIndex are used only for the config lookup; the boss list below
        /// is the same for every index.
        /// </summary>
        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
        {
            // The constructor's ...Factor values go into DungeonConfig properties without that
            // suffix (StartCooldawn and so on) and come back out into the level's ...Factor
            // properties, so the two sets of names must stay paired.
            var config = getDungeonConfig(locationIndex, dungeonIndex,
                PresetupLocation_02.BossTestMode, new DungeonConfig
                {
                    TotalDuration = totalDuration,
                    ChartsPeriodFactor = chartsPeriodFactor,
                    InvertorsEnable = invertorsEnable,
                    StartCooldawn = startCooldawnFactor,
                    EndCooldawn = endCooldawnFactor,
                    StartDuration = startDurationFactor,
                    EndDuration = endDurationFactor
                });

            // Builds exactly one level; any per-level config beyond this one would need another
            // PresetupDungeonLevel entry in the list.
            return new PresetupDungeon()
            {
                DungeonStyle = PresetupDungeonStyle.SmallBoss,
                Levels = new List<PresetupDungeonLevel>()
                {
                    new PresetupDungeonLevel()
                    {
                        // The last three bosses share FallDurationFactor 2, FallWaveDelay 0.6 and
                        // laser timings of 0.75 mark and 0.45 shoot. They differ only in ShowPause
                        // (3.4, 4.9, 8), show mode and Index2 offset. The first boss uses default
                        // settings and passes no show or hide modes.
                        BossDuration = bossDuration,
                        Bosses = new List<PresetupDungeonBoss>()
                        {
                            new PresetupDungeonBoss(0, 2,
                                new BossTimingSettings(),
                                new BossLazerSettings()),
                            new PresetupDungeonBoss(6, 20,
                                new BossTimingSettings() { FallDurationFactor = 2f, FallWaveDelay = 0.6f, ShowPause = 3.4f },
                                new BossLazerSettings() { MarkDuration = .75f, ShootDuration = .45f },
                                ShowBossCreepMode.ShowPermanentWithNeon, HideBossCreepMode.ExplodeAndFall, new Index2(0, -3)),
                            new PresetupDungeonBoss(7, 21,
                                new BossTimingSettings() { FallDurationFactor = 2f, FallWaveDelay = 0.6f, ShowPause = 4.9f },
                                new BossLazerSettings() { MarkDuration = .75f, ShootDuration = .45f },
                                ShowBossCreepMode.ShowPermanentWithShrinkAndNeon, HideBossCreepMode.ExplodeAndFall, new Index2(0, -4)),
                            new PresetupDungeonBoss(8, 22,
                                new BossTimingSettings() { FallDurationFactor = 2f, FallWaveDelay = 0.6f, ShowPause = 8f },
                                new BossLazerSettings() { MarkDuration = .75f, ShootDuration = .45f },
                                ShowBossCreepMode.ShowPermanentWithShrinkAndNeon, HideBossCreepMode.ExplodeAndFall, new Index2(0, -4)),
                        },
                        TotalDuration = config.TotalDuration,
                        ChartsPeriodFactor = config.ChartsPeriodFactor,
                        SpawnSettings = new SpawnLevelsSettings()
                        {
                            InvertorsEnable = config.InvertorsEnable
                        },
                        StartCooldawnFactor = config.StartCooldawn,
                        EndCooldawnFactor = config.EndCooldawn,
                        StartDurationFactor = config.StartDuration,
                        EndDurationFactor = config.EndDuration
                    },
                }
            };
        }

        /// <summary>
        /// Keys 20, 21 and 22 must equal the second numbers of the bosses above. Each list mixes
        /// moves, shrinks and shots in the order written.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            // The first LineShoot numbers fall inside the matching view row: key 20 shoots at 4,
            // which is the single 1 in row 6; key 21 shoots at 3 and 5, then 4, all inside row 7's
            // run of indices 3–5; key 22 shoots at 2 and 6, the two ends of row 8's run of indices
            // 2–6.
            return new Dictionary<int, List<BossLifeAction>>()
            {
                { 20, new List<BossLifeAction>()
                    {
                        // 1 - movement position
                        new BossMoveLifeAction(new Index2(0, -2), 1f),
                        // 2 - neon lanes
                        new BossShootLifeAction(new List<LineShoot>()
                        {
                            new LineShoot(4, 0f,        .75f, 1f),
                        }),
                        new BossMoveLifeAction(new Index2(0, 0), 2.8f),
                        new BossShootLifeAction(new List<LineShoot>()
                        {
                            new LineShoot(4, 0f,        .75f, 1f),
                        }),
                    }
                },

                { 21, new List<BossLifeAction>()
                    {
                        new BossMoveLifeAction(new Index2(0, 0), .5f),
                        // 1 - shrink
                        new BossShrinkLifeAction(),
                        // 2 - move position
                        new BossMoveLifeAction(new Index2(0, 0), 1f),
                        // 3 - shoot double
                        new BossShootLifeAction(new List<LineShoot>()
                        {
                            new LineShoot(3, 0f,        .75f, 1.5f),
                            new LineShoot(5, 0f,        .75f, 1.5f),
                        }),
                        new BossMoveLifeAction(new Index2(0, 0), 5f),
                        new BossShootLifeAction(new List<LineShoot>()
                        {
                            new LineShoot(3, 0f,        .75f, 1f),
                            new LineShoot(5, 0f,        .75f, 1f),
                        }),
                        new BossMoveLifeAction(new Index2(0, 0), .45f),
                        new BossShootLifeAction(new List<LineShoot>()
                        {
                            new LineShoot(4, 0f,        .75f, 1f),
                        }),
                    }
                },

                { 22, new List<BossLifeAction>()
                    {
                        // 1 - movement position,
                        new BossMoveLifeAction(new Index2(0, 1), .5f),
                        new BossMoveLifeAction(new Index2(0, 0), 1.5f),
                        // 2 - shrink
                        new BossShrinkLifeAction(),
                        // 3 - move position
                        new BossMoveLifeAction(new Index2(0, 0), 1f),
                        // 4 - shoot double
                        new BossShootLifeAction(new List<LineShoot>()
                        {
                            new LineShoot(2, 0f,        .75f, 1f),
                            new LineShoot(6, 0f,        .75f, 1f),
                        }),
                        new BossMoveLifeAction(new Index2(0, 0), 3.4f),
                        new BossShootLifeAction(new List<LineShoot>()
                        {
                            new LineShoot(2, 0f,        .75f, 2f),
                            new LineShoot(6, 0f,        .75f, 2f),
                        }),
                    }
                },
            };
        }

        /// <summary>
        /// Keys 6, 7 and 8 must equal the first numbers of the bosses built in getDungeon. Each key
        /// holds one row of ten ints, with a run of 1s that widens from one cell to three to five.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            return new Dictionary<int, List<List<int>>>()
            {
                {
                    6,  new List<List<int>>()
                        {
                            new List<int>()
                            {
                                // A single 1 at index 4; in a ten-wide row this sits one cell left
                                // of the true middle.
                                0, 0, 0, 0, 1, 0, 0, 0, 0, 0
                            },
                        }
                },

                {
                    7,  new List<List<int>>()
                        {
                            new List<int>()
                            {
                                // 1s at indices 3–5, still centred on index 4, matching key 21's
                                // shots at 3, 5 and 4.
                                0, 0, 0, 1, 1, 1, 0, 0, 0, 0
                            },
                        }
                },

                {
                    8,  new List<List<int>>()
                        {
                            new List<int>()
                            {
                                // 1s at indices 2–6, again centred on index 4; key 22's outer
                                // shots at 2 and 6 land on the ends of this run.
                                0, 0, 1, 1, 1, 1, 1, 0, 0, 0
                            },
                        }
                },
            };
        }
    }
}
