/*
 * Describes one big-boss dungeon for location 02 as data: five bosses on a single level, plus the
 * action scripts and view grids they point to by integer key. The constructor only stores numbers.
 * getDungeon bundles the timing and spawn factors into a DungeonConfig and hands it, with the
 * location and dungeon indices and PresetupLocation_02.BossTestMode, to getDungeonConfig. It then
 * fills the level from what comes back. getBossActionTypes and getBossViewTypes build a fresh
 * dictionary on each call, and an actionType or viewType used in getDungeon finds a script or grid
 * here only if the same key appears in them.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Locations;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location02.Dungeons
{
    /// <summary>
    /// Every override builds new collections on each call and only reads the constructor fields. A
    /// caller can therefore change a returned dungeon or dictionary without affecting later calls.
    /// </summary>
    public class PresetupDungeon_02_09 : PresetupDungeonProvider
    {
        /// <summary>
        /// Goes straight onto the level's BossDuration. Unlike the fields below, it does not pass
        /// through getDungeonConfig.
        /// </summary>
        private float bossDuration;

        /// <summary>
        /// This field and the ones down to invertorsEnable are only the request sent to
        /// getDungeonConfig. The level reads the returned config, so whatever that call hands back
        /// for these indices takes the place of the stored value.
        /// </summary>
        private float totalDuration;
        private float chartsPeriodFactor;
        /// <summary>
        /// The cooldown and duration factors travel in pairs: StartCooldawn/EndCooldawn and
        /// StartDuration/EndDuration on the config, then StartCooldawnFactor/EndCooldawnFactor and
        /// StartDurationFactor/EndDurationFactor on the level.
        /// </summary>
        private float startCooldawnFactor;
        private float endCooldawnFactor;
        private float startDurationFactor;
        private float endDurationFactor;
        /// <summary>
        /// Ends up in the level's SpawnSettings.InvertorsEnable, again by way of the returned
        /// config.
        /// </summary>
        private bool invertorsEnable;

        /// <summary>
        /// Stores the arguments without any checks. Seven float parameters come before the optional
        /// bool, so a positional call that swaps two of them still compiles and silently changes
        /// the dungeon; named arguments avoid that. Leaving out invertorsEnable makes it true.
        /// </summary>
        public PresetupDungeon_02_09(float bossDuration, float totalDuration, float chartsPeriodFactor, float startCooldawnFactor, float endCooldawnFactor, float startDurationFactor, float endDurationFactor, bool invertorsEnable = true)
        {
            this.bossDuration = bossDuration;

            // None of these fields is read anywhere except when getDungeon builds its
            // DungeonConfig request.
            this.totalDuration = totalDuration;
            this.chartsPeriodFactor = chartsPeriodFactor;
            this.startCooldawnFactor = startCooldawnFactor;
            this.endCooldawnFactor = endCooldawnFactor;
            this.startDurationFactor = startDurationFactor;
            this.endDurationFactor = endDurationFactor;
            this.invertorsEnable = invertorsEnable;
        }

        /// <summary>
        /// Returns a PresetupDungeon with BigBoss style and exactly one level. The config lookup
        /// runs first because its result supplies the level's total duration, charts period,
        /// invertor flag and four start/end factors. BossDuration and every boss entry are fixed
        /// here or taken from the constructor.
        /// </summary>
        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
        {
            // Values go in under the config's names, such as StartCooldawn, and are copied back
            // out under the level's names, such as StartCooldawnFactor. Renaming one side means
            // updating both the request and the copy.
            var levelConfig =
                this.getDungeonConfig(
                    locationIndex,
                    dungeonIndex,
                    PresetupLocation_02.BossTestMode,
                    new DungeonConfig
                    {
                        TotalDuration = totalDuration,
                        ChartsPeriodFactor = chartsPeriodFactor,
                        InvertorsEnable = invertorsEnable,

                        StartCooldawn = startCooldawnFactor,
                        EndCooldawn = endCooldawnFactor,
                        StartDuration = startDurationFactor,
                        EndDuration = endDurationFactor
                    }
                );

            // Only the first boss sets bossModeOff to true, keeps a default BossTimingSettings,
            // and gives its lazer its own timings (mark 0.6, shoot 0.5). The other four pass a
            // default BossLazerSettings. The first and last bosses share showShift (0, 1), while
            // the viewType 24 boss starts at (1, -8).
            return new PresetupDungeon
            {
                DungeonStyle = PresetupDungeonStyle.BigBoss,

                Levels = new List<PresetupDungeonLevel>
                {
                    new PresetupDungeonLevel
                    {
                        // The five bosses are listed in this order; viewType and actionType values
                        // are keys into getBossViewTypes and getBossActionTypes below. Keys 24 and
                        // 15 have shapes and 33, 34 and 35 have scripts there, while 0 and 1 are
                        // not defined in this class. The timing blocks differ only in ShowPause
                        // (5, 8.2, 8.2, 22.8), with the last boss also using a longer
                        // FallDurationFactor of 3.5 and no wave delay. The two actionType 34/35
                        // bosses share a view and timing and sit at mirrored-ish centers (-3, 2)
                        // and (4, 2).
                        BossDuration = this.bossDuration,

                        Bosses = new List<PresetupDungeonBoss>
                        {
                            new PresetupDungeonBoss
                            (
                                viewType: 0,
                                actionType: 33,

                                timingSettings: new BossTimingSettings(),
                                lazerSettings: new BossLazerSettings
                                {
                                    MarkDuration = 0.6f,
                                    ShootDuration = 0.5f
                                },
                                showMode: ShowBossCreepMode.FlyWithNeon,
                                hideMode: HideBossCreepMode.ExplodeDoubleAndPermanentHide,

                                showShift: new Index2(0, 1),
                                bossModeOff: true
                            ),

                            new PresetupDungeonBoss
                            (
                                viewType: 24,
                                actionType: 0,

                                timingSettings: new BossTimingSettings
                                {
                                    FallDurationFactor = 2.5f,
                                    FallWaveDelay = 0.7f,
                                    ShowPause = 5f,
                                    FallCommonDelay = 0.5f
                                },
                                lazerSettings: new BossLazerSettings(),
                                showMode: ShowBossCreepMode.Fly,
                                hideMode: HideBossCreepMode.Fall,

                                showShift: new Index2(1, -8),
                                bossModeOff: false
                            ),

                            new PresetupDungeonBoss
                            (
                                viewType: 15,
                                actionType: 34,

                                timingSettings: new BossTimingSettings
                                {
                                    FallDurationFactor = 2.5f,
                                    FallWaveDelay = 0.7f,
                                    ShowPause = 8.2f,
                                    FallCommonDelay = 0.5f
                                },
                                lazerSettings: new BossLazerSettings(),
                                showMode: ShowBossCreepMode.ShowPermanentWithShrinkAndNeon,
                                hideMode: HideBossCreepMode.ExplodeAndFall,

                                showShift: new Index2(-3, 2),
                                bossModeOff: false
                            ),

                            new PresetupDungeonBoss
                            (
                                viewType: 15,
                                actionType: 35,

                                timingSettings: new BossTimingSettings
                                {
                                    FallDurationFactor = 2.5f,
                                    FallWaveDelay = 0.7f,
                                    ShowPause = 8.2f,
                                    FallCommonDelay = 0.5f
                                },
                                lazerSettings: new BossLazerSettings(),
                                showMode: ShowBossCreepMode.ShowPermanentWithShrinkAndNeon,
                                hideMode: HideBossCreepMode.ExplodeAndFall,

                                showShift: new Index2(4, 2),
                                bossModeOff: false
                            ),

                            new PresetupDungeonBoss
                            (
                                viewType: 1,
                                actionType: 0,

                                timingSettings: new BossTimingSettings
                                {
                                    FallDurationFactor = 3.5f,
                                    FallWaveDelay = 0f,
                                    ShowPause = 22.8f,
                                    FallCommonDelay = 0.5f
                                },
                                lazerSettings: new BossLazerSettings(),
                                showMode: ShowBossCreepMode.ShowPermanent,
                                hideMode: HideBossCreepMode.Fall,

                                showShift: new Index2(0, 1),
                                bossModeOff: false
                            )
                        },

                        TotalDuration = levelConfig.TotalDuration,
                        ChartsPeriodFactor = levelConfig.ChartsPeriodFactor,
                        SpawnSettings = new SpawnLevelsSettings
                        {
                            InvertorsEnable = levelConfig.InvertorsEnable
                        },
                        StartCooldawnFactor = levelConfig.StartCooldawn,
                        EndCooldawnFactor = levelConfig.EndCooldawn,
                        StartDurationFactor = levelConfig.StartDuration,
                        EndDurationFactor = levelConfig.EndDuration
                    }
                }
            };
        }

        /// <summary>
        /// Maps an actionType to the ordered list of actions that boss performs; the list order is the
        /// script order, so reordering entries changes the choreography. Keys must match the
        /// actionType values used in getDungeon (33, 34, 35).
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            // Script 33 fires four single shots (lifeIndex 3, 6, 2, 7). It then runs eight moves
            // whose durations add up to 12.5 (0.5 + 2 + 0.5 + 2 + 1 + 2 + 4 + 0.5), fires two more
            // shots, and ends with a 0.2 move. Its lifeIndex 4 shot is the only one in this class
            // that has repeatFreeze 0.7 and repeatDelay 1.5. Scripts 34 and 35 both put the same
            // shrink step (shrink and premanent false, 0.5 long) second, and their moves use
            // opposite x values: (-1, -9) against (1, -9), and (2, 0) against (-2, 0). Script 35
            // swaps the shot order and adds a (-1, 1) move and one more lifeIndex 4 shot, so it
            // has eight entries to 34's seven.
            return new Dictionary<int, List<BossLifeAction>>
            {
                {
                    33, new List<BossLifeAction>
                    {
                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 3, startDelay: 0f)
                            }
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 6, startDelay: 0f)
                            }
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 2, startDelay: 0f)
                            }
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 7, startDelay: 0f)
                            }
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, 3),
                            duration: 0.5f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, 0),
                            duration: 2f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, 1),
                            duration: 0.5f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, 1),
                            duration: 2f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, 1),
                            duration: 1f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(3, 0),
                            duration: 2f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(-3, 0),
                            duration: 4f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, -3),
                            duration: 0.5f
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 3, startDelay: 0f)
                            }
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 4, startDelay: 0f, repeatFreeze: 0.7f, repeatDelay: 1.5f)
                            }
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, -3),
                            duration: 0.2f
                        )
                    }
                },

                {
                    34, new List<BossLifeAction>
                    {
                        new BossMoveLifeAction
                        (
                            moveType: new Index2(-1, -9),
                            duration: 0.5f
                        ),

                        new BossShrinkLifeAction
                        (
                            shrink: false,
                            premanent: false,
                            delay: 0f,
                            duration: 0.5f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, 0),
                            duration: 0.5f
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 3, startDelay: 0f),
                                new LineShoot(lifeIndex: 5, startDelay: 0f)
                            }
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(2, 0),
                            duration: 0.5f
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 4, startDelay: 0f)
                            }
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, 0),
                            duration: 0.5f
                        )
                    }
                },

                {
                    35, new List<BossLifeAction>
                    {
                        new BossMoveLifeAction
                        (
                            moveType: new Index2(1, -9),
                            duration: 0.5f
                        ),

                        new BossShrinkLifeAction
                        (
                            shrink: false,
                            premanent: false,
                            delay: 0f,
                            duration: 0.5f
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(0, 0),
                            duration: 0.5f
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 4, startDelay: 0f)
                            }
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(-2, 0),
                            duration: 0.5f
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 3, startDelay: 0f),
                                new LineShoot(lifeIndex: 5, startDelay: 0f)
                            }
                        ),

                        new BossMoveLifeAction
                        (
                            moveType: new Index2(-1, 1),
                            duration: 0.5f
                        ),

                        new BossShootLifeAction
                        (
                            new List<LineShoot>
                            {
                                new LineShoot(lifeIndex: 4, startDelay: 0f)
                            }
                        )
                    }
                }
            };
        }

        /// <summary>
        /// Each key maps to two rows of ten entries, all 0 or 1. Key 24 is used by one boss. Key 15
        /// is used by both bosses that run scripts 34 and 35, so those two share this one grid.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            return new Dictionary<int, List<List<int>>>
            {
                {
                    24, new List<List<int>>
                    {
                        new List<int>
                        {
                            // In the first row of key 24 the ones sit at zero-based positions 2, 4
                            // and 6. The next row moves them one place left, to 1, 3 and 5.
                            0, 0, 1, 0, 1, 0, 1, 0, 0, 0
                        },
                        new List<int>
                        {
                            0, 1, 0, 1, 0, 1, 0, 0, 0, 0
                        }
                    }
                },

                {
                    15, new List<List<int>>
                    {
                        new List<int>
                        {
                            // Key 15 has ones at positions 3 and 5, then a single one at 4,
                            // between them, in the next row.
                            0, 0, 0, 1, 0, 1, 0, 0, 0, 0
                        },
                        new List<int>
                        {
                            0, 0, 0, 0, 1, 0, 0, 0, 0, 0
                        }
                    }
                }
            };
        }
    }
}
