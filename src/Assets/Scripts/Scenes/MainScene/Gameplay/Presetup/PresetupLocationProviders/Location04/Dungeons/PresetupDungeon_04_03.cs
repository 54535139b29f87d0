namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location04.Dungeons
{
    using System.Collections.Generic;

    using Assets.PriteLor.Scripts.Core.Structs;
    using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;

    /// <summary>
    /// Provider for a dungeon with one level: a view-0 boss and a scripted view-6 boss. The
    /// config values come in through the constructor so the same script can run at different
    /// pacing.
    /// </summary>
    public class PresetupDungeon_04_03 : PresetupDungeonProvider
    {
        private readonly float bossDuration;
        private readonly float totalDuration;
        private float chartsPeriodFactor;
        private float startCooldawnFactor;
        private float endCooldawnFactor;
        private float startDurationFactor;
        private float endDurationFactor;
        private bool invertorsEnable;



        /// <summary>
        /// All values are stored unchanged. getDungeon passes them as the fallback DungeonConfig,
        /// so they act as defaults rather than final values.
        /// </summary>
        public PresetupDungeon_04_03(
            float bossDuration,
            float totalDuration,
            float chartsPeriodFactor,
            float startCooldawnFactor,
            float endCooldawnFactor,
            float startDurationFactor,
            float endDurationFactor,
            bool invertorsEnable = true)
        {
            // bossDuration is the only value here that does not pass through getDungeonConfig, so
            // it always reaches the level exactly as given.
            this.bossDuration = bossDuration;
            this.totalDuration = totalDuration;
            this.chartsPeriodFactor = chartsPeriodFactor;
            this.startCooldawnFactor = startCooldawnFactor;
            this.endCooldawnFactor = endCooldawnFactor;
            this.startDurationFactor = startDurationFactor;
            this.endDurationFactor = endDurationFactor;
            this.invertorsEnable = invertorsEnable;
        }



        protected override PresetupDungeon getDungeon(
            int locationIndex,
            int dungeonIndex)
        {
            // The level's timing, pacing and invertor settings are read from the returned config,
            // not from the fields. This lets location, dungeon index and BossTestMode change them.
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

            // Bosses are listed in order of viewType. The dictionaries below use the same
            // numbers as keys: 10 matches the second boss's actionType and 6 matches its
            // viewType.
            return new PresetupDungeon
            {
                DungeonStyle = PresetupDungeonStyle.SmallBoss,
                Levels = new List<PresetupDungeonLevel>
                {
                    new PresetupDungeonLevel
                    {
                        // The boss list is built fresh on every call, so callers never share
                        // instances between dungeons.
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
                                viewType: 6,
                                actionType: 10,
                                timingSettings: new BossTimingSettings(){FallDurationFactor = 2f, FallWaveDelay = 0.6f, ShowPause = 3.4f},
                                lazerSettings: new BossLazerSettings(){MarkDuration = 0.8f},
                                showMode: ShowBossCreepMode.ShowPermanentWithNeon,
                                hideMode: HideBossCreepMode.ExplodeAndFall,
                                showShift: new Index2(0, -2),
                                bossModeOff: true)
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
        /// Key 10 is the actionType of the view-6 boss. Moves and shots alternate. The four moves
        /// add up to (0,-2), so the boss ends one cycle offset from where it started. Lasers fire
        /// on columns 2 to 6, inside the shape's columns. In the third volley the second shot
        /// starts at .75, so the two lasers are staggered instead of firing together.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            return new Dictionary<int, List<BossLifeAction>>
            {
                {
                    10, new List<BossLifeAction>
                    {
                        new BossMoveLifeAction(moveType: new Index2(0, 2), duration: 0.5f),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(3, 0f, .75f, .5f),
                            new LineShoot(5, 0f, .75f, .5f),
                        }),
                        new BossMoveLifeAction(moveType: new Index2(-2, 0), duration: 0.5f),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(2, 0f, .75f, .5f),
                            new LineShoot(4, 0f, .75f, .5f),
                            new LineShoot(6, 0f, .75f, .5f),
                        }),
                        new BossMoveLifeAction(moveType: new Index2(0, -2), duration: 0.5f),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(3, 0f, .75f, 1.75f),
                            new LineShoot(5, .75f, .75f, 1f),
                        }),
                        new BossMoveLifeAction(moveType: new Index2(2, -2), duration: 0.5f),
                        new BossShootLifeAction(new List<LineShoot>
                        {
                            new LineShoot(2, 0f, .75f, 1.5f),
                            new LineShoot(6, 0f, .75f, 1.5f),
                        }),
                    }
                }
            };
        }



        /// <summary>
        /// Key 6 is the viewType of the scripted boss. Each row has 10 cells, and 1 marks an
        /// occupied cell. The shape fills columns 2 to 6 across 4 rows, and the laser columns in
        /// the action list stay inside that range.
        /// </summary>
        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            return new Dictionary<int, List<List<int>>>
            {
                {
                    6, new List<List<int>>
                    {
                        new List<int>{0,0,1,1,1,1,1,0,0,0},
                        new List<int>{0,0,1,0,1,0,1,0,0,0},
                        new List<int>{0,0,0,1,1,1,0,0,0,0},
                        new List<int>{0,0,1,0,1,0,1,0,0,0},
                    }
                }
            };
        }
    }
}
