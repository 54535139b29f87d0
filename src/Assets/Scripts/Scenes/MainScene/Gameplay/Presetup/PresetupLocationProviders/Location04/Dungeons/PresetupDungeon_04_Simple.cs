/*
 * Builds a one-level dungeon of two bosses in which the caller picks the falling boss's shape and
 * offset, where PresetupDungeon_04_06 hard-codes its own. The constructor stores the values, and
 * getDungeon merges them through getDungeonConfig in the same way. Both dictionary overrides
 * return empty dictionaries, so this provider supplies no action lists or view grids of its own.
 */
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04.Dungeons
{
    //49. FallShape Position Index dungeon
    public class PresetupDungeon_04_Simple : PresetupDungeonProvider
    {
        /// <summary>
        /// fallShape is stored as an enum and cast to int only when the boss is built.
        /// fallShapeOffset is passed to the boss unchanged, and invertorsEnable defaults to true.
        /// </summary>
        public PresetupDungeon_04_Simple(float bossDuration
            , BossViewType04 fallShape
            , Index2 fallShapeOffset
            , float totalDuration
            , float chartsPeriodFactor
            , float startCooldawnFactor
            , float endCooldawnFactor
            , float startDurationFactor
            , float endDurationFactor
            , bool invertorsEnable = true)
        {
            this.bossDuration = bossDuration;
            this.fallShape = fallShape;
            this.fallShapeOffset = fallShapeOffset;
            this.totalDuration = totalDuration;
            this.chartsPeriodFactor = chartsPeriodFactor;
            this.startCooldawnFactor = startCooldawnFactor;
            this.endCooldawnFactor = endCooldawnFactor;
            this.startDurationFactor = startDurationFactor;
            this.endDurationFactor = endDurationFactor;
            this.invertorsEnable = invertorsEnable;
        }

        /// <summary>
        /// Read only in getDungeon. fallShape and fallShapeOffset feed the second boss directly,
        /// without going through the config.
        /// </summary>
        BossViewType04 fallShape;
        Index2 fallShapeOffset;
        float bossDuration
           , totalDuration
           , chartsPeriodFactor
           , startCooldawnFactor
           , endCooldawnFactor
           , startDurationFactor
           , endDurationFactor;
        bool invertorsEnable;

        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
        {
            // The defaults come from the constructor, but the level fields below are read from the
            // returned levelConfig, so that call decides the final durations, charts period and
            // invertors.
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

            // The style is Undefined rather than BigBoss. The first boss passes null as its offset
            // and false as its last argument. The second passes the chosen offset and true, sets
            // MarkDuration to 0.65 and FallCommonDelay to 0. Its first argument is the enum's
            // underlying number, so a BossViewType04 member whose value is 18 yields a boss with
            // 18.
            return new PresetupDungeon()
            {
                DungeonStyle = PresetupDungeonStyle.Undefined,
                Levels = new List<PresetupDungeonLevel>() { new PresetupDungeonLevel()
                {
                    // Taken straight from the field, so it is unaffected by test mode or the
                    // server config.
                    BossDuration = bossDuration,
                    Bosses = new List<PresetupDungeonBoss>()
                    {
                        new PresetupDungeonBoss(0, 2, new BossTimingSettings(), new BossLazerSettings(),
                            ShowBossCreepMode.FlyWithNeon, HideBossCreepMode.PermanentHide, null, false),
                        new PresetupDungeonBoss((int)fallShape, 1, new BossTimingSettings()
                            {
                                FallDurationFactor = 2f,
                                FallWaveDelay = 0.6f,
                                ShowPause =  3.8f,
                                FallCommonDelay = 0
                            },
                            new BossLazerSettings(){ MarkDuration = 0.65f },
                            ShowBossCreepMode.ShowPermanent, HideBossCreepMode.Fall, fallShapeOffset, true),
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
        /// Returns a new, empty dictionary on each call, never null, so the keys 2 and 1 that the
        /// bosses pass find no entries here.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            return new Dictionary<int, List<BossLifeAction>>()
            {
            };
        }

        /// <summary>
        /// Also empty, even though the second boss's first argument comes from fallShape.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            return new Dictionary<int, List<List<int>>>()
            {
            };
        }
    }
}
