/*
 * Supplies the fixed layout of one boss dungeon: a single level with five bosses, a move-and-shoot
 * script for four of them, and cell grids for four of them. The numbers given to the constructor
 * sit in fields until getDungeon runs. There they are packed into a DungeonConfig and handed, with
 * PresetupLocation_04.BossTestMode, to getDungeonConfig, and the level's timing and spawn settings
 * are read back from the config it returns. getBossActionTypes and getBossViewTypes are keyed by
 * the same integers passed as the two leading arguments of the bosses built in getDungeon, so the
 * three methods must be kept in step.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04.Dungeons
{
    using Assets.PriteLor.Scripts.Core.Structs;
    using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
    using System.Collections.Generic;

    /// <summary>
    /// All of this dungeon's data comes from the three overridden methods below, and each returns
    /// newly built collections every time it is called.
    /// </summary>
    public class PresetupDungeon_04_05 : PresetupDungeonProvider
    {
        /// <summary>
        /// Copied straight into the level's BossDuration; unlike the other numbers it does not pass
        /// through getDungeonConfig.
        /// </summary>
        private float bossDuration;
        /// <summary>
        /// These values are not used directly by the level: getDungeon sends them through
        /// getDungeonConfig, and the level takes whatever comes back.
        /// </summary>
        private float totalDuration;
        private float chartsPeriodFactor;
        private float startCooldawnFactor;
        private float endCooldawnFactor;
        private float startDurationFactor;
        private float endDurationFactor;
        /// <summary>
        /// Defaults to true when the caller leaves out the last constructor argument, and ends up
        /// in the level's SpawnLevelsSettings.
        /// </summary>
        private bool invertorsEnable;

        /// <summary>
        /// Nothing is checked or computed here; the values are first used when getDungeon runs.
        /// </summary>
        public PresetupDungeon_04_05(
            float bossDuration,
            float totalDuration,
            float chartsPeriodFactor,
            float startCooldawnFactor,
            float endCooldawnFactor,
            float startDurationFactor,
            float endDurationFactor,
            bool invertorsEnable = true
         ) :
            base()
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

        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
        {
            // Every level setting below is read from the returned dungeonConfig, not from the
            // fields. So if getDungeonConfig returns different values, those reach the level
            // instead of the constructor arguments. Note that the names shift on the way through:
            // startCooldawnFactor goes in as StartCooldawn and comes back out into
            // StartCooldawnFactor.
            var dungeonConfig = this.getDungeonConfig(locationIndex, dungeonIndex, PresetupLocation_04.BossTestMode,
                new DungeonConfig
                {
                    TotalDuration = totalDuration,
                    ChartsPeriodFactor = chartsPeriodFactor,
                    InvertorsEnable = invertorsEnable,

                    StartCooldawn = startCooldawnFactor,
                    EndCooldawn = endCooldawnFactor,

                    StartDuration = startDurationFactor,
                    EndDuration = endDurationFactor

                });
            // The boss with leading numbers 0 and 2 uses default timing and laser settings and no
            // offset. The other four share FallDurationFactor 2, ShowPause 3.4 and MarkDuration
            // 0.8. FallWaveDelay is 0.8 for the pair at offsets (-1,0) and (1,0), and 0.6 for the
            // pair at (0,-4) and (0,1). Only the last boss uses the shrink show mode and passes
            // the extra true argument, which matches the shrink step in its action list under key
            // 16.
            return new PresetupDungeon()
            {
                DungeonStyle = PresetupDungeonStyle.SmallBoss,
                Levels = new List<PresetupDungeonLevel>()
                {
                    new PresetupDungeonLevel()
                    {
                        // Taken from the field rather than from dungeonConfig, so getDungeonConfig
                        // cannot change it.
                        BossDuration = bossDuration,
                        Bosses = new List<PresetupDungeonBoss>(){
                            new PresetupDungeonBoss(0, 2, new BossTimingSettings(), new BossLazerSettings(), ShowBossCreepMode.FlyWithNeon, HideBossCreepMode.PermanentHide),
                            new PresetupDungeonBoss(8, 13, new BossTimingSettings(){ FallDurationFactor = 2f, FallWaveDelay = 0.8f, ShowPause = 3.4f }, new BossLazerSettings(){ MarkDuration = 0.8f }, ShowBossCreepMode.ShowPermanentWithNeon, HideBossCreepMode.ExplodeAndFall, new Index2(-1, 0)),
                            new PresetupDungeonBoss(9, 14, new BossTimingSettings(){ FallDurationFactor = 2f, FallWaveDelay = 0.8f, ShowPause = 3.4f }, new BossLazerSettings(){ MarkDuration = 0.8f }, ShowBossCreepMode.ShowPermanentWithNeon, HideBossCreepMode.ExplodeAndFall, new Index2(1, 0)),
                            new PresetupDungeonBoss(10, 15, new BossTimingSettings(){ FallDurationFactor = 2f, FallWaveDelay = 0.6f, ShowPause = 3.4f }, new BossLazerSettings(){ MarkDuration = 0.8f }, ShowBossCreepMode.ShowPermanentWithNeon, HideBossCreepMode.ExplodeAndFall, new Index2(0, -4)),
                            new PresetupDungeonBoss(11, 16, new BossTimingSettings(){ FallDurationFactor = 2f, FallWaveDelay = 0.6f, ShowPause = 3.4f }, new BossLazerSettings(){ MarkDuration = 0.8f }, ShowBossCreepMode.ShowPermanentWithShrinkAndNeon, HideBossCreepMode.ExplodeAndFall, new Index2(0, 1), true),
                        },

                        TotalDuration = dungeonConfig.TotalDuration,
                        ChartsPeriodFactor = dungeonConfig.ChartsPeriodFactor,
                        SpawnSettings = new SpawnLevelsSettings()
                        {
                            InvertorsEnable = dungeonConfig.InvertorsEnable
                        },
                        StartCooldawnFactor = dungeonConfig.StartCooldawn,
                        EndCooldawnFactor = dungeonConfig.EndCooldawn,
                        StartDurationFactor = dungeonConfig.StartDuration,
                        EndDurationFactor = dungeonConfig.EndDuration
                    }
                }
            };
        }

        /// <summary>
        /// Per-boss action scripts keyed by the second number given to bosses in getDungeon. Keys
        /// 13, 14, 15 and 16 pair with the bosses whose first numbers are 8, 9, 10 and 11. There is
        /// no list for key 2, the number used by the first boss.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            // Keys 13 and 14 each hold three move-then-shoot pairs; their third move goes to
            // (-2,0) and (2,0) respectively, and their LineShoot first numbers run 3, 4, 3 versus
            // 5, 4, 5. Key 15 has no move and fires two LineShoot entries inside one shoot action.
            // Key 16 is the longest: a 5.5 move to (0,0), a move to (0,-3) followed by a shrink
            // with delay 2, a return to (0,0), two shoot actions, then another move to (0,-3)
            // before a final shot whose LineShoot entries end in 1.5 instead of 1.
            return new Dictionary<int, List<BossLifeAction>>(){
                { // Index 0
                    13,
                    new List<BossLifeAction>() {
                        new BossMoveLifeAction(new Index2(0, 0), 1.5f),
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(3, 0f, 0.75f, 2f),
                        }),

                        new BossMoveLifeAction(new Index2(0, 0), 1.5f),
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(4, 0f, 0.75f, 1f),
                        }),

                        new BossMoveLifeAction(new Index2(-2, 0), 1.2f),
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(3, 0f, 0.75f, 1f),
                        }),
                    }
                },

                { // Index 1
                    14,
                    new List<BossLifeAction>() {
                        new BossMoveLifeAction(new Index2(0, 0), 1.5f),
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(5, 0f, 0.75f, 2f),
                        }),

                        new BossMoveLifeAction(new Index2(0, 0), 1.5f),
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(4, 0f, 0.75f, 1f),
                        }),

                        new BossMoveLifeAction(new Index2(2, 0), 1.5f),
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(5, 0f, 0.75f, 1f),
                        }),
                    }
                },

                { // Index 2
                    15,
                    new List<BossLifeAction>() {
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(3, 0f, 0.75f, 1f),
                            new LineShoot(5, 0f, 0.75f, 1f),
                        }),
                    }
                },

                { // Index 3
                    16,
                    new List<BossLifeAction>() {
                        new BossMoveLifeAction(new Index2(0, 0), 5.5f),

                        new BossMoveLifeAction(new Index2(0, -3), 2f),
                        new BossShrinkLifeAction(false, false, delay: 2f),

                        new BossMoveLifeAction(new Index2(0, 0), 2f),

                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(4, 0f, 0.75f, 1f),
                        }),
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(2, 0f, 0.75f, 1f),
                            new LineShoot(6, 0f, 0.75f, 1f),
                        }),
                        new BossMoveLifeAction(new Index2(0, -3), 3.5f),
                        new BossShootLifeAction(new List<LineShoot>() {
                            new LineShoot(3, 0f, 0.75f, 1.5f),
                            new LineShoot(5, 0f, 0.75f, 1.5f),
                        }),
                    }
                }
            };
        }

        /// <summary>
        /// Cell grids keyed by the first number given to bosses in getDungeon, 8 through 11. There
        /// is no grid for key 0, the number used by the first boss.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            // Each inner list is one row of ten cells. Keys 8 and 9 are mirror shapes: set cells
            // at columns 3-4 and 4-5 in the top row, with a single column below at 3 and at 5
            // respectively. Key 10 is one row of three set cells. Key 11 has a five-cell top row,
            // columns 2 to 6, with two more rows set at columns 3 and 5.
            return new Dictionary<int, List<List<int>>>
            {
                {
                    8,
                    new List<List<int>>{
                        new List<int>{0, 0, 0, 1, 1, 0, 0, 0, 0, 0},
                        new List<int>{0, 0, 0, 1, 0, 0, 0, 0, 0, 0},
                        new List<int>{0, 0, 0, 1, 0, 0, 0, 0, 0, 0},
                    }
                },
                {
                    9,
                    new List<List<int>>{
                        new List<int>{0, 0, 0, 0, 1, 1, 0, 0, 0, 0},
                        new List<int>{0, 0, 0, 0, 0, 1, 0, 0, 0, 0},
                        new List<int>{0, 0, 0, 0, 0, 1, 0, 0, 0, 0},
                    }
                },
                {
                    10,
                    new List<List<int>>{
                        new List<int>{0, 0, 0, 1, 1, 1, 0, 0, 0, 0}
                    }
                },
                {
                    11,
                    new List<List<int>>{
                        new List<int>{0, 0, 1, 1, 1, 1, 1, 0, 0, 0},
                        new List<int>{0, 0, 0, 1, 0, 1, 0, 0, 0, 0},
                        new List<int>{0, 0, 0, 1, 0, 1, 0, 0, 0, 0},
                    }
                }
            };
        }
    }
}
