/*
 * Builds a small one-level dungeon for location 03 with two bosses; the second boss's shape and
 * its offset come from the constructor. getDungeon packs the stored factors into a DungeonConfig
 * and runs it through the inherited getDungeonConfig with PresetupLocation_03.BossTestMode. The
 * level is then filled from the returned config. The shape enum is cast to int as that boss's
 * first argument, and both dictionary overrides return empty maps.
 */
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location03.Dungeons
{
    public class PresetupDungeon_03_Simple : PresetupDungeonProvider
    {
        /// <summary>
        /// Any BossViewType03 value is accepted and cast to int in getDungeon without checking.
        /// </summary>
        private BossViewType03 fallShape;
        /// <summary>
        /// Passed unchanged as the Index2 argument of the shape boss.
        /// </summary>
        private Index2 fallShapeOffset;
        /// <summary>
        /// Copied directly into the level's BossDuration; the other floats go through
        /// getDungeonConfig.
        /// </summary>
        private float bossDuration;
        private float totalDuration;
        private float chartsPeriodFactor;
        private float startCooldawnFactor;
        private float endCooldawnFactor;
        private float startDurationFactor;
        private float endDurationFactor;
        /// <summary>
        /// Defaults to true and reaches SpawnSettings only through cfg.InvertorsEnable.
        /// </summary>
        private bool invertorsEnable;

        /// <summary>
        /// Stores every argument as given, with no validation.
        /// </summary>
        public PresetupDungeon_03_Simple(
            float bossDuration,
            BossViewType03 fallShape,
            Index2 fallShapeOffset,
            float totalDuration,
            float chartsPeriodFactor,
            float startCooldawnFactor,
            float endCooldawnFactor,
            float startDurationFactor,
            float endDurationFactor,
            bool invertorsEnable = true)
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
        /// Creates a fresh dungeon on each call. The first boss uses FlyWithNeon and PermanentHide
        /// with arguments 0 and 2. The shape boss uses second argument 1, ShowPause 3.8,
        /// FallWaveDelay 0.6, FallCommonDelay 0, a lazer MarkDuration of 0.65 and true as its last
        /// flag, whereas the 03_06 fall bosses pass false.
        /// </summary>
        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
        {
            // Same mapping as in the other providers here: the field names end in Factor, the
            // config names do not, and the level below restores the suffix.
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

            // Undefined style, unlike the BigBoss style used by the 03_06 provider.
            return new PresetupDungeon()
            {
                DungeonStyle = PresetupDungeonStyle.Undefined,
                Levels = new List<PresetupDungeonLevel>()
                {
                    new PresetupDungeonLevel()
                    {
                        BossDuration = bossDuration,
                        Bosses = new List<PresetupDungeonBoss>()
                        {
                            new PresetupDungeonBoss(
                                0,
                                2,
                                new BossTimingSettings(),
                                new BossLazerSettings(),
                                ShowBossCreepMode.FlyWithNeon,
                                HideBossCreepMode.PermanentHide),

                            new PresetupDungeonBoss(
                                (int)fallShape,
                                1,
                                new BossTimingSettings()
                                {
                                    FallDurationFactor = 2f,
                                    FallWaveDelay = 0.6f,
                                    ShowPause = 3.8f,
                                    FallCommonDelay = 0f
                                },

                                new BossLazerSettings()
                                {
                                    MarkDuration = 0.65f
                                },

                                ShowBossCreepMode.ShowPermanentWithNeon,
                                HideBossCreepMode.Fall,
                                fallShapeOffset,
                                true),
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
        /// This provider supplies no boss action lists, so the dictionary is empty.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            return new Dictionary<int, List<BossLifeAction>>()
            {
            };
        }

        /// <summary>
        /// Also empty, so this provider defines no grid for the (int)fallShape key.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            return new Dictionary<int, List<List<int>>>()
            {
            };
        }
    }
}
