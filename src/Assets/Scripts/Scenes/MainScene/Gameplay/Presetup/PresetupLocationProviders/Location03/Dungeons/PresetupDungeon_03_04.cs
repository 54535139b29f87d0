/*
 * Builds the preset data for one location 03 dungeon: a single level with six bosses, one scripted
 * list of boss actions and two boss cell layouts. The constructor only stores timing and spawn
 * factors. getDungeon bundles those factors into a DungeonConfig and passes it to getDungeonConfig
 * along with PresetupLocation_03.BossTestMode, then copies the fields of the returned config into
 * the level. getBossActionTypes and getBossViewTypes return dictionaries keyed by integers that
 * also appear as boss constructor arguments in getDungeon. Each of the three overrides builds new
 * lists and dictionaries on every call, so no instance is shared between calls.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.Models;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using Assets.PriteLor.Scripts.Core.Structs;


namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location03.Dungeons
{

    /// <summary>
    /// Holds its settings in fields and hands them out through the three overrides of
    /// PresetupDungeonProvider.
    /// </summary>
    public class PresetupDungeon_03_04 : PresetupDungeonProvider
    {

        /// <summary>
        /// Written straight into the level's BossDuration, so unlike the other factors it never
        /// passes through getDungeonConfig.
        /// </summary>
        private float bossDuration;
        /// <summary>
        /// Passed into the DungeonConfig handed to getDungeonConfig; the level takes its
        /// TotalDuration from the config that comes back, not from this field.
        /// </summary>
        private float totalDuration;
        /// <summary>
        /// Travels through the DungeonConfig the same way as totalDuration and ends up as the
        /// level's ChartsPeriodFactor.
        /// </summary>
        private float chartsPeriodFactor;
        /// <summary>
        /// Stored as the config's StartCooldawn and read back as the level's StartCooldawnFactor;
        /// the member names keep the Cooldawn spelling on both sides.
        /// </summary>
        private float startCooldawnFactor;
        /// <summary>
        /// Paired with startCooldawnFactor and goes into EndCooldawn, then into EndCooldawnFactor.
        /// </summary>
        private float endCooldawnFactor;
        /// <summary>
        /// Goes into the config's StartDuration and comes back as the level's StartDurationFactor.
        /// </summary>
        private float startDurationFactor;
        /// <summary>
        /// Paired with startDurationFactor and becomes EndDurationFactor through the config's
        /// EndDuration.
        /// </summary>
        private float endDurationFactor;
        /// <summary>
        /// Has no access modifier, so it is private like the other fields; after the config round
        /// trip it lands in the level's SpawnSettings rather than on the level itself.
        /// </summary>
        bool invertorsEnable;

        

        /// <summary>
        /// Takes no ranges and checks nothing; values are stored as given, and invertorsEnable is
        /// true unless the caller passes false.
        /// </summary>
        public PresetupDungeon_03_04(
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
        /// The locationIndex and dungeonIndex arguments reach only getDungeonConfig; the boss list
        /// below is the same whatever indices are passed.
        /// </summary>
        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
        {
            // The object initializer packs the constructor values as the fallback config; every
            // level field below except BossDuration reads from the result, so whatever
            // getDungeonConfig returns wins over these fields.
            DungeonConfig dungeonConfig = getDungeonConfig(locationIndex, dungeonIndex, PresetupLocation_03.BossTestMode,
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


            // The result holds one level in the SmallBoss style.
            return new PresetupDungeon
            {
                DungeonStyle = PresetupDungeonStyle.SmallBoss,
                Levels = new List<PresetupDungeonLevel>
                {
					new PresetupDungeonLevel
					{
                        // The boss list has six entries. The first uses default timing and laser
                        // settings and no position. The second, with arguments 5 and 10, is the
                        // only one whose last flag is true, and it sits at (0, 0). The other four,
                        // each with first argument 14, use HideBossCreepMode.Fall with ShowPause
                        // values of 10, 10.5, 11 and 11.5, so they appear half a unit apart in
                        // list order.
                        BossDuration = bossDuration,
						Bosses = new List<PresetupDungeonBoss>
						{
                            new PresetupDungeonBoss
                            (
                                0,
                                2, 
                                new BossTimingSettings(),
                                new BossLazerSettings(),
                                ShowBossCreepMode.FlyWithNeon,
                                HideBossCreepMode.PermanentHide,
                                null,
                                false
                            ),
                            new PresetupDungeonBoss
                            (
                                5,
                                10, 
                                new BossTimingSettings
                                {
                                    FallDurationFactor = 2f,
                                    FallWaveDelay= 0.6f,
                                    ShowPause = 3.4f,
                                },
                                new BossLazerSettings
                                {
                                    MarkDuration = 0.65f
                                },
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.ExplodeAndFall,
                                new Index2(0, 0),
                                true
                            ),
                            new PresetupDungeonBoss
                            (
                                14,
                                0, 
                                new BossTimingSettings
                                {
                                    FallDurationFactor = 2f,
                                    FallWaveDelay= 0.6f,
                                    ShowPause = 10f
                                },
                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                new Index2(2, -8),
                                false
                            ),
                            new PresetupDungeonBoss
                            (
                                14,
                                0, 
                                new BossTimingSettings
                                {
                                    FallDurationFactor = 2f,
                                    FallWaveDelay= 0.6f,
                                    ShowPause = 10.5f

                                },
                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                new Index2(-2, -7),
                                false
                            ),
                            new PresetupDungeonBoss
                            (
                                14,
                                0, 
                                new BossTimingSettings
                                {
                                    FallDurationFactor = 2f,
                                    FallWaveDelay= 0.6f,
                                    ShowPause = 11f

                                },
                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                new Index2(-1, -5),
                                false
                            ),
                            new PresetupDungeonBoss
                            (
                                14,
                                0, 
                                new BossTimingSettings
                                {
                                    FallDurationFactor = 2f,
                                    FallWaveDelay= 0.6f,
                                    ShowPause = 11.5f
                                },
                                new BossLazerSettings(),
                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                new Index2(1, -4),
                                false
                            )                                                                                    
                        },
                        TotalDuration = dungeonConfig.TotalDuration,
                        ChartsPeriodFactor = dungeonConfig.ChartsPeriodFactor,
                        SpawnSettings = new SpawnLevelsSettings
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
        /// Returns a single entry keyed 10, which matches the second argument of the second boss in
        /// getDungeon; no other boss there passes 10.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            return new Dictionary<int, List<BossLifeAction>> {
                {   
                    10,
                    new List<BossLifeAction>
                    {
                        new BossShootLifeAction(
                            new List<LineShoot>
                            {
                                new LineShoot(2, 0f),
                                new LineShoot(4, 0f),
                                new LineShoot(6, 0f),
                            }
                        ),

                        new BossMoveLifeAction
                        (
                            new Index2(-2,-2),
                            1.5f
                        ),

                        new BossMoveLifeAction
                        (
                            new Index2(2,-2),
                            0.5f
                        ),

                        new BossShootLifeAction(
                            new List<LineShoot>
                            {
                                new LineShoot(3, 0f),
                                new LineShoot(5, 0f),
                            }
                        ),


                        new BossMoveLifeAction
                        (
                            new Index2(0, 4),
                            4
                        ),

                        new BossMoveLifeAction
                        (
                            new Index2(-2,0),
                            1
                        ),

                        new BossShootLifeAction(
                            new List<LineShoot>
                            {
                                new LineShoot(3,  0),
                                new LineShoot(5,  0),
                            }
                        ),

                        new BossMoveLifeAction
                        (
                            new Index2(0,-4),
                            .5f
                        ),

                        new BossShootLifeAction(
                            new List<LineShoot>
                            {
                                new LineShoot(2,  0,   .75f, 1.5f),
                                new LineShoot(6,  0,   .75f, 1.5f),
                            }
                        )


                    }
                }
            }; 
        }


        /// <summary>
        /// Keys 5 and 14 match the first argument of the second boss and of the last four bosses in
        /// getDungeon; key 0, used by the first boss, has no entry.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            // Each inner list is one row of ten cells, with 1 marking a set cell. Key 5 is five
            // rows with 3, 3, 5, 2 and 2 set cells, 15 in all. Key 14 is a single row whose only
            // set cell is at index 4.
            return new Dictionary<int, List<List<int>>>
            {
                {
                    5, 
                    new List<List<int>>
                    {
                        new List<int>{0, 0, 0, 1, 1, 1, 0, 0, 0, 0},
                        new List<int>{0, 0, 1, 0, 1, 0, 1, 0, 0, 0},
                        new List<int>{0, 0, 1, 1, 1, 1, 1, 0, 0, 0},
                        new List<int>{0, 0, 0, 1, 0, 1, 0, 0, 0, 0},
                        new List<int>{0, 0, 1, 0, 0, 0, 1, 0, 0, 0}
                    }
                },
                {
                    14, 
                    new List<List<int>>
                    {
                        new List<int>{0, 0, 0, 0, 1, 0, 0, 0, 0, 0}
                    }
                }
            };
        }

    }
}
