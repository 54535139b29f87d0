/*
 * Describes a plain two-boss dungeon for location 02 whose second boss takes its shape and
 * position from constructor arguments, so one class can serve several dungeons. The constructor
 * stores the values. getDungeon sends the timing and spawn factors through getDungeonConfig with
 * PresetupLocation_02.BossTestMode and fills its single level from the returned config. The
 * view-type override returns an empty dictionary, just like the action-type one, so no viewType or
 * actionType used here is resolved within this class.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Locations;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.PresetupLocationProviders.Location02.Dungeons
{
    public class PresetupDungeon_02_Simple : PresetupDungeonProvider
    {
        /// <summary>
        /// Cast to int and used as the second boss's viewType, so the enum member's numeric value
        /// is the key that gets looked up.
        /// </summary>
        private BossViewType02 fallShape;
        /// <summary>
        /// Passed as that boss's showShift, while the first boss passes null.
        /// </summary>
        private Index2 fallShapeOffset;

        private float bossDuration;

        private float totalDuration;
        private float chartsPeriodFactor;
        private float startCooldawnFactor;
        private float endCooldawnFactor;
        private float startDurationFactor;
        private float endDurationFactor;
        private bool invertorsEnable;

        /// <summary>
        /// Stores its arguments without checks, in the same way as the big-boss provider. Here,
        /// though, fallShape and fallShapeOffset sit between bossDuration and totalDuration, which
        /// moves every later float one place along in a positional call.
        /// </summary>
        public PresetupDungeon_02_Simple(float bossDuration, BossViewType02 fallShape, Index2 fallShapeOffset, float totalDuration, float chartsPeriodFactor, float startCooldawnFactor, float endCooldawnFactor, float startDurationFactor, float endDurationFactor, bool invertorsEnable = true)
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
        /// The level's totals and start/end factors come from the config returned by
        /// getDungeonConfig, while BossDuration is copied straight from the field.
        /// </summary>
        protected override PresetupDungeon getDungeon(int locationIndex, int dungeonIndex)
		{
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

            // Style is Undefined here. Only the second boss sets bossModeOff to true. It is also
            // the only boss with non-default timing (fall factor 2, wave delay 0.6, show pause
            // 3.8, no common delay) and lazer settings (mark 0.65).
            return new PresetupDungeon
            {
                DungeonStyle = PresetupDungeonStyle.Undefined,

                Levels = new List<PresetupDungeonLevel>
                {
                    new PresetupDungeonLevel
                    {
                        BossDuration = this.bossDuration,

                        Bosses = new List<PresetupDungeonBoss>
                        {
                            new PresetupDungeonBoss
                            (
                                viewType: 0,
                                actionType: 2,

                                timingSettings: new BossTimingSettings(),
                                lazerSettings: new BossLazerSettings(),
                                showMode: ShowBossCreepMode.FlyWithNeon,
                                hideMode: HideBossCreepMode.PermanentHide,

                                showShift: null,
                                bossModeOff: false
                            ),

                            new PresetupDungeonBoss
                            (
                                (int)this.fallShape,
                                actionType: 1,

                                timingSettings: new BossTimingSettings
                                {
                                    FallDurationFactor = 2f,
                                    FallWaveDelay = 0.6f,
                                    ShowPause = 3.8f,
                                    FallCommonDelay = 0f
                                },
                                lazerSettings: new BossLazerSettings
                                {
                                    MarkDuration = 0.65f
                                },
                                showMode: ShowBossCreepMode.ShowPermanentWithNeon,
                                hideMode: HideBossCreepMode.Fall,

                                showShift: fallShapeOffset,
                                bossModeOff: true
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
        /// Empty on purpose for this class: actionType 2 and 1 used above have no scripts defined
        /// here, so any actions for them come from outside this class.
        /// </summary>
        protected override Dictionary<int, List<BossLifeAction>> getBossActionTypes()
        {
            return new Dictionary<int, List<BossLifeAction>>
            {

            };
        }

        protected override Dictionary<int, List<List<int>>> getBossViewTypes()
        {
            // Empty, so neither the first boss's viewType 0 nor the (int)fallShape key gets a grid
            // from this class.
            return new Dictionary<int, List<List<int>>>
            {
                
            };
        }
    }
}
