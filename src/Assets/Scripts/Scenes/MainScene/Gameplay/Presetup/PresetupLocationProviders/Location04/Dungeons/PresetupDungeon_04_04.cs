/*
 * Builds one preset dungeon from constructor values and scripted boss data. The constructor only
 * stores pacing values. getDungeon turns them into a single-level PresetupDungeon listing three
 * bosses by viewType and actionType. getBossActionTypes and getBossViewTypes return dictionaries
 * keyed by those same numbers, so each scripted boss finds its move/shot list and its 0/1 shape
 * grid by key. Boss 0 with action 2 has no entry in either dictionary here.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04.Dungeons
{
    using System.Collections.Generic;

    using Assets.PriteLor.Scripts.Core.Structs;
    using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;

    /// <summary>
    /// Provider for a dungeon with one level and three bosses of views 0, 7 and 14. The later two
    /// have scripted moves, lasers and shapes.
    /// </summary>
    public class PresetupDungeon_04_04 : PresetupDungeonProvider
    {
        /// <summary>
        /// Used as-is for the level's BossDuration; unlike the other values, it is not passed
        /// through the DungeonConfig given to getDungeonConfig.
        /// </summary>
        private readonly float bossDuration;
        /// <summary>
        /// Goes into the DungeonConfig handed to getDungeonConfig; the level reads TotalDuration
        /// back from the returned config, not from this field.
        /// </summary>
        private readonly float totalDuration;
        /// <summary>
        /// This field and the five below are assigned only in the constructor and read only when
        /// getDungeon builds its DungeonConfig.
        /// </summary>
        private float chartsPeriodFactor;
        private float startCooldawnFactor;
        private float endCooldawnFactor;
        private float startDurationFactor;
        private float endDurationFactor;
        private bool invertorsEnable;



        /// <summary>
        /// The parameters map one-to-one onto the fields. invertorsEnable defaults to true, so
        /// callers passing seven arguments get invertors on.
        /// </summary>
        public PresetupDungeon_04_04(
            float bossDuration,
            float totalDuration,
            float chartsPeriodFactor,
            float startCooldawnFactor,
            float endCooldawnFactor,
            float startDurationFactor,
            float endDurationFactor,
            bool invertorsEnable = true)
        {
            // Plain copies with no validation; zero or negative factors reach getDungeonConfig
            // unchanged.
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
        /// Builds a new dungeon on each call from the stored fields plus whatever getDungeonConfig
        /// returns for these indexes.
        /// </summary>
        protected override PresetupDungeon getDungeon(
            int locationIndex,
            int dungeonIndex)
        {
            // The fields are packed into a DungeonConfig and passed with the indexes and
            // PresetupLocation_04.BossTestMode; every level setting below except BossDuration
            // comes from the returned config, so the constructor values act as inputs that
            // getDungeonConfig may keep or replace.
            var baseDungeonConfig = this.getDungeonConfig(
                locationIndex,
                dungeonIndex,
                PresetupLocation_04.BossTestMode,
                new DungeonConfig
                {
                    TotalDuration = this.totalDuration,
                    ChartsPeriodFactor = this.chartsPeriodFactor,
                    InvertorsEnable = this.invertorsEnable,
                    StartCooldawn = this.startCooldawnFactor,
                    EndCooldawn = this.endCooldawnFactor,
                    StartDuration = this.startDurationFactor,
                    EndDuration = this.endDurationFactor,
                });

            // Keys in the dictionaries below line up with the bosses: actions are keyed by
            // actionType (11 and 12) and shapes by viewType (7 and 14). Renumbering a boss
            // without updating the matching keys separates it from its script or shape.
            return new PresetupDungeon
            {
                DungeonStyle = PresetupDungeonStyle.SmallBoss,
                Levels = new List<PresetupDungeonLevel>
                {
                    new PresetupDungeonLevel
                    {
                        // Read straight from the field, so getDungeonConfig has no effect on boss
                        // duration.
                        BossDuration = this.bossDuration,
                        Bosses = new List<PresetupDungeonBoss>
                        {
                            new PresetupDungeonBoss(
                                viewType: 0,
                                actionType: 2,
                                timingSettings: new BossTimingSettings(),
                                lazerSettings: new BossLazerSettings(),
                                showMode: ShowBossCreepMode.FlyWithNeon,
                                hideMode: HideBossCreepMode.PermanentHide),
                            new PresetupDungeonBoss(
                                viewType: 7,
                                actionType: 11,
                                timingSettings: new BossTimingSettings(){FallDurationFactor = 2f, FallWaveDelay = 0.6f, ShowPause = 3.4f},
                                lazerSettings: new BossLazerSettings(){MarkDuration = 0.8f},
                                showMode: ShowBossCreepMode.ShowPermanentWithNeon,
                                hideMode: HideBossCreepMode.ExplodeAndFall,
                                showShift: new Index2(0, -1),
                                bossModeOff: true),
                            new PresetupDungeonBoss(
                                viewType: 14,
                                actionType: 12,
                                timingSettings: new BossTimingSettings(){FallDurationFactor = 2f, FallWaveDelay = 0.6f, ShowPause = 5.5f},
                                lazerSettings: new BossLazerSettings(){MarkDuration = 0.8f},
                                showMode: ShowBossCreepMode.ShowPermanentWithShrinkAndNeon,
                                hideMode: HideBossCreepMode.ExplodeAndFall,
                                showShift: new Index2(0, -2))
                        },
                        TotalDuration = baseDungeonConfig.TotalDuration,
                        ChartsPeriodFactor = baseDungeonConfig.ChartsPeriodFactor,
                        SpawnSettings = new SpawnLevelsSettings
                        {
                            InvertorsEnable = baseDungeonConfig.InvertorsEnable
                        },
                        StartCooldawnFactor = baseDungeonConfig.StartCooldawn,
                        EndCooldawnFactor = baseDungeonConfig.EndCooldawn,
                        StartDurationFactor = baseDungeonConfig.StartDuration,
                        EndDurationFactor = baseDungeonConfig.EndDuration
                    }
                }
            };
        }



        /// <summary>
        /// Keys 11 and 12 are the actionTypes of the view-7 and view-14 bosses. Actions alternate
        /// moves and shots in list order. For 11 the move durations add up to 1.5 + 0.5 + 2 + 1.5 +
        /// 2.3 = 7.8. For 12 the moves add up to (0,-6) + (0,1) + (2,0) = (2,-5), with a shrink
        /// between the first two moves. Laser columns in 12 are 3, 4 and 5, which are exactly the
        /// columns the view-14 shape occupies, while 11 fires on columns 2 to 6, matching view 7.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            // Action type 11 (view 7) opens with a shot before any move, unlike the other scripts.
            // Its moves add up to (-2,-1). The two shots in a row after the (-4,0) move fire the
            // centre column first and then columns 3 and 5, with no move between them.
            return new Dictionary<int, List<BossLifeAction>>
            {
                {
                    11, new List<BossLifeAction>
                    {
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(3, 0f, .75f, .5f),
                            new LineShoot(5, 0f, .75f, .5f),
                        }),
                        new BossMoveLifeAction(moveType: new Index2(0, 2), duration: 1.5f),
                        new BossMoveLifeAction(moveType: new Index2(0, -1), duration: 0.5f),
                        new BossMoveLifeAction(moveType: new Index2(2, 0), duration: 2f),
                        new BossMoveLifeAction(moveType: new Index2(-4, 0), duration: 1.5f),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(4, 0f, .75f, 1f),
                        }),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(3, 0f, .75f, 1f),
                            new LineShoot(5, 0f, .75f, 1f),
                        }),
                        new BossMoveLifeAction(moveType: new Index2(0, -2), duration: 2.3f),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(2, 0f, .75f, 1.5f),
                            new LineShoot(6, 0f, .75f, 1.5f),
                        }),
                    }
                },
                {
                    12, new List<BossLifeAction>
                    {
                        new BossMoveLifeAction(moveType: new Index2(0, -6), duration: 1f),
                        new BossShrinkLifeAction(duration: 1f),
                        new BossMoveLifeAction(moveType: new Index2(0, 1), duration: 1f),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(3, 0f, .75f, 1f),
                            new LineShoot(5, 0f, .75f, 1f)
                        }),
                        new BossMoveLifeAction(moveType: new Index2(2, 0), duration: 1f),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(4, 0f, .75f, 1f),
                        }),
                    }
                }
            };
        }



        /// <summary>
        /// Keys 7 and 14 must match the viewType values given to the bosses in getDungeon. Each row
        /// is a list of ten 0/1 entries, and the number of rows sets the shape's height: view 7 has
        /// 5 rows and view 14 has 3.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            // View 7 has 2 + 3 + 3 + 5 + 2 = 15 set cells, spanning columns 2 to 6. View 14 has 4
            // set cells in a diamond on columns 3 to 5, centred on column 4, where action 12 ends
            // with its single shot.
            return new Dictionary<int, List<List<int>>>
            {
                {
                    7, new List<List<int>>
                    {
                        new List<int>{0,0,0,1,0,1,0,0,0,0},
                        new List<int>{0,0,1,0,1,0,1,0,0,0},
                        new List<int>{0,0,1,0,1,0,1,0,0,0},
                        new List<int>{0,0,1,1,1,1,1,0,0,0},
                        new List<int>{0,0,0,1,0,1,0,0,0,0},
                    }
                },
                {
                    14, new List<List<int>>
                    {
                        new List<int>{0,0,0,0,1,0,0,0,0,0},
                        new List<int>{0,0,0,1,0,1,0,0,0,0},
                        new List<int>{0,0,0,0,1,0,0,0,0,0},
                    }
                }
            };
        }
    }
}
