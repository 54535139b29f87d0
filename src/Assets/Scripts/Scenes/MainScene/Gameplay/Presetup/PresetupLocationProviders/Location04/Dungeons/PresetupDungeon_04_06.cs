/*
 * Builds a one-level, big-boss dungeon with three bosses, and supplies the boss action list and
 * boss shape grids that the base provider asks for through its overrides. The constructor only
 * stores timing and spawn values. getDungeon wraps those values in a DungeonConfig and passes it
 * as the default to getDungeonConfig, together with the location and dungeon indices and
 * PresetupLocation_04.BossTestMode. The level then takes its values from the config that comes
 * back. The keys in the two dictionaries match arguments of the bosses: 17 is the first boss's
 * second argument, and 1 and 18 are the first arguments of the other two.
 */
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04.Dungeons
{
    //48. Crutch top dungeon
    public class PresetupDungeon_04_06 : PresetupDungeonProvider
    {
        /// <summary>
        /// Only copies arguments into fields; nothing is checked or scaled here. invertorsEnable
        /// defaults to true, and every value except bossDuration acts only as a fallback that
        /// getDungeonConfig may replace.
        /// </summary>
        public PresetupDungeon_04_06(float bossDuration
            , float totalDuration
            , float chartsPeriodFactor
            , float startCooldawnFactor
            , float endCooldawnFactor
            , float startDurationFactor
            , float endDurationFactor
            , bool invertorsEnable = true)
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
        /// These fields are read only in getDungeon, and none of them changes after construction.
        /// </summary>
        float bossDuration
            , totalDuration
            , chartsPeriodFactor
            , startCooldawnFactor
            , endCooldawnFactor
            , startDurationFactor
            , endDurationFactor;
        bool invertorsEnable;

        /// <summary>
        /// Each call builds new config, dungeon and boss objects, so callers never share or mutate
        /// the same instances between calls.
        /// </summary>
        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
        {
            // The config names drop the word "Factor": StartCooldawn is filled from
            // startCooldawnFactor and later read back into StartCooldawnFactor. Because the level
            // below reads levelConfig rather than the fields, the values that decide duration,
            // charts period, invertors and cooldowns are whatever this call returns.
            DungeonConfig levelConfig = getDungeonConfig(locationIndex, dungeonIndex, PresetupLocation_04.BossTestMode
              , new DungeonConfig()
              {
                  TotalDuration = totalDuration,
                  ChartsPeriodFactor = chartsPeriodFactor,
                  InvertorsEnable = invertorsEnable,
                  StartCooldawn = startCooldawnFactor,
                  EndCooldawn = endCooldawnFactor,
                  StartDuration = startDurationFactor,
                  EndDuration = endDurationFactor
              });

            // The second and third bosses both hide by Fall, but their ShowPause values differ (21
            // against 5.5), and so do their offsets, (0,1) against (0,-8). Only the first boss
            // passes true as the last argument.
            return new PresetupDungeon()
            {
                DungeonStyle = PresetupDungeonStyle.BigBoss,
                Levels = new List<PresetupDungeonLevel>() { new PresetupDungeonLevel()
                {
                    // bossDuration skips getDungeonConfig, so it is always the constructor value,
                    // whatever the test mode or the server config holds.
                    BossDuration = bossDuration,
                    Bosses = new List<PresetupDungeonBoss>()
                    {
                        new PresetupDungeonBoss(0, 17, new BossTimingSettings(), new BossLazerSettings(),
                            ShowBossCreepMode.FlyWithNeon, HideBossCreepMode.ExplodeDoubleAndPermanentHide, new Index2(0, 1), true),
                        new PresetupDungeonBoss(1, 0, new BossTimingSettings()
                            {
                                FallDurationFactor = 3.5f,
                                FallWaveDelay = 0f,
                                ShowPause= 21f,
                                FallCommonDelay = 0.5f,
                            }, new BossLazerSettings(),
                            ShowBossCreepMode.ShowPermanent, HideBossCreepMode.Fall, new Index2(0, 1), false),
                        new PresetupDungeonBoss(18, 0, new BossTimingSettings{
                            FallDurationFactor = 2.5f,
                            FallWaveDelay = 0.7f,
                            FallCommonDelay = 0.5f,
                            ShowPause= 5.5f
                        },
                            new BossLazerSettings(),
                            ShowBossCreepMode.Fly, HideBossCreepMode.Fall, new Index2(0, -8), false)
                    },
                    TotalDuration = levelConfig.TotalDuration,
                    ChartsPeriodFactor = levelConfig.ChartsPeriodFactor,
                    SpawnSettings = new SpawnLevelsSettings() { InvertorsEnable = levelConfig.InvertorsEnable },
                    StartCooldawnFactor = levelConfig.StartCooldawn,
                    EndCooldawnFactor = levelConfig.EndCooldawn,
                    StartDurationFactor = levelConfig.StartDuration,
                    EndDurationFactor = levelConfig.EndDuration
                } }
            };
        }

        /// <summary>
        /// Key 17 is the first boss's second constructor argument. A List keeps insertion order, so
        /// the shoot and move steps reach the consumer in the order written. Later shoot actions
        /// group two or three LineShoot entries in one step.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            return new Dictionary<int, List<BossLifeAction>>()
            {
                {
                    17, new List<BossLifeAction>()
                    {
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(3, 0f, 0.6f, 0.5f) }),
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(8, 0f, 0.6f, 0.5f) }),
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(1, 0f, 0.6f, 0.5f) }),
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(6, 0f, 0.6f, 0.5f) }),
                        new BossMoveLifeAction(new Index2(0,3), 1f),
                        new BossMoveLifeAction(new Index2(0,-2), 0.2f),
                        new BossMoveLifeAction(new Index2(0,0), 1.8f),
                        new BossMoveLifeAction(new Index2(-1,1), 0.2f),
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(1, 0f, 0.6f, 1f),  new LineShoot(3, 0f, 0.6f, 1f) }),
                        new BossMoveLifeAction(new Index2(2,0), 0.4f),
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(6, 0f, 0.6f, 1f), new LineShoot(8, 0f, 0.6f, 1f) }),
                        new BossMoveLifeAction(new Index2(-1,-1), 0.2f),
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(2, 0f, 0.6f, 1f),  new LineShoot(4, 0.6f, 0f, 1f) }),
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(7, 0f, 0.6f, 1f),  new LineShoot(3, 0.6f, 0f, 1f) }),
                        new BossMoveLifeAction(new Index2(0,-1), 0.2f),
                        new BossShootLifeAction(new List<LineShoot>(){ new LineShoot(2, 0f, 0.6f, 1.5f),  new LineShoot(6, 0f, 0.6f, 1.5f), new LineShoot(8, 0f, 0.6f, 1.5f) })
                    }
                },
            };
        }

        /// <summary>
        /// Keys 1 and 18 are the first arguments of the second and third bosses. Every row in both
        /// grids has ten entries. Grid 1 has eight rows made of 0 and 4, and grid 18 has two rows
        /// made of 0 and 1.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            return new Dictionary<int, List<List<int>>>()
            {
                {
                    1, new List<List<int>>()
                    {
                        new List<int>(){ 0, 0, 0, 4, 0, 0, 4, 0, 0, 0 },
                        new List<int>(){ 0, 0, 4, 0, 0, 0, 0, 4, 0, 0 },
                        new List<int>(){ 0, 0, 0, 4, 0, 0, 4, 0, 0, 0 },
                        new List<int>(){ 0, 0, 4, 4, 4, 4, 4, 4, 0, 0 },
                        new List<int>(){ 0, 4, 0, 0, 4, 4, 0, 0, 4, 0 },
                        new List<int>(){ 0, 4, 4, 4, 4, 4, 4, 4, 4, 0 },
                        new List<int>(){ 0, 0, 4, 4, 0, 0, 4, 4, 0, 0 },
                        new List<int>(){ 0, 4, 0, 4, 0, 0, 4, 0, 4, 0 }
                    }
                },
                {
                    18, new List<List<int>>()
                    {
                        new List<int>(){ 0, 1, 0, 1, 0, 1, 0, 1, 0, 0 },
                        new List<int>(){ 0, 0, 1, 0, 1, 0, 1, 0, 0, 0 },
                    }
                }
            };
        }
    }
}
