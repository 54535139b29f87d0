/*
 * A serializable model of how dungeons are set up. A location lists dungeons, and a dungeon has a
 * style and an ordered list of levels. Each level holds its bosses, timing factors and spawn
 * settings. Each boss bundles view and action type ids, timing and laser settings, show and hide
 * modes, and a show shift. Unity serializes the [SerializeField] private fields and the public
 * fields, and the properties read and write them directly. Durations add up the chain: a level's
 * DungeonDuration is TotalDuration plus its runtime BossDuration, and a dungeon sums that over all
 * its levels.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.Structs;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Presetup
{
    [System.Serializable]
    public class PresetupDungeon
    {
        [SerializeField]
        private PresetupDungeonStyle dungeonStyle;

        /// <summary>
        /// The ordered levels of this dungeon. GetDungeonDuration loops over this list, so it must
        /// not be null when that method is called.
        /// </summary>
        [SerializeField]
        private List<PresetupDungeonLevel> levels;

        public PresetupDungeon() { }

        #region Properties
        public PresetupDungeonStyle DungeonStyle
        {
            get
            {
                return dungeonStyle;
            }
            set
            {
                dungeonStyle = value;
            }
        }
        public List<PresetupDungeonLevel> Levels
        {
            get
            {
                return levels;
            }
            set
            {
                levels = value;
            }
        }
        #endregion

        public float GetDungeonDuration()
        {
            // Adds up DungeonDuration for every level. Levels of (15 s, boss 3 s) and (15 s, boss
            // 0 s) give 33. An empty list gives 0, and a null list throws in the foreach.
            float res = 0;

            foreach (var level in Levels)
            {
                res += level.DungeonDuration;
            }

            return res;
        }
    }
    [System.Serializable]
    public class BossLazerSettings
    {
        /// <summary>
        /// Public fields, so Unity serializes them directly. These defaults are what a boss gets
        /// from the constructors that create a new instance.
        /// </summary>
        public float MarkDuration = 0.5f;
        public float ShootDuration = 1.0f;
    }
    /// <summary>
    /// Simple data holder with timing proportions. Describes how and in which order bosses show themselves.
    /// </summary>
    [System.Serializable]
    public class BossTimingSettings
    {
        /// <summary>
        /// A boss built without explicit settings gets a fresh object holding exactly these values.
        /// </summary>
        public float ShowPause = 0;

        public float NeonDelay = 0.0f;

        public float FallDurationFactor = 1.6f;
        public float FallWaveDelay = 0.5f;
        public float FallFactorDelta = 0.08f;
        public float FallCommonDelay = 1f;
    }

    [System.Serializable]
    public class PresetupDungeonBoss
    {
        /// <summary>
        /// The parameterless constructor stores -1 in both this and actionType.
        /// </summary>
        [SerializeField]
        private int viewType;
        [SerializeField]
        private int actionType;

        [SerializeField]
        private BossTimingSettings timingSettings;

        [SerializeField]
        private BossLazerSettings lazerSettings;

        [SerializeField]
        private ShowBossCreepMode showMode;
        [SerializeField]
        private HideBossCreepMode hideMode;

        /// <summary>
        /// Index2 is a value type, since it is used as Index2?, so this field always holds a value.
        /// The constructors store (0, 0) when no shift is given.
        /// </summary>
        [SerializeField]
        private Index2 showShift;

        [SerializeField]
        private bool bossModeOff;

        public PresetupDungeonBoss()
        {
            ViewType = -1;
            ActionType = -1;
            TimingSettings = new BossTimingSettings();
            LazerSettings = new BossLazerSettings();
            ShowMode = ShowBossCreepMode.Fly;
            HideMode = HideBossCreepMode.Fall;
            ShowShift = new Index2(0, 0);
            BossModeOff = false;
        }
        public PresetupDungeonBoss(int viewType, int actionType,
            ShowBossCreepMode showMode = ShowBossCreepMode.Fly, HideBossCreepMode hideMode = HideBossCreepMode.Fall,
            Index2 ? showShift = null, bool bossModeOff = false)
        {
            ViewType = viewType;
            ActionType = actionType;
            // Each boss gets its own settings instances, so editing one boss's timing leaves the
            // other bosses unchanged.
            TimingSettings = new BossTimingSettings();
            LazerSettings = new BossLazerSettings();
            ShowMode = showMode;
            HideMode = hideMode;
            // A null shift means no shift and becomes (0, 0).
            ShowShift = showShift != null? (Index2)showShift : new Index2(0, 0);
            BossModeOff = bossModeOff;
        }
        public PresetupDungeonBoss(int viewType, int actionType, 
            BossTimingSettings timingSettings, BossLazerSettings lazerSettings,
            ShowBossCreepMode showMode = ShowBossCreepMode.Fly, HideBossCreepMode hideMode = HideBossCreepMode.Fall,
            Index2 ? showShift = null, bool bossModeOff = false)
        {
            ViewType = viewType;
            ActionType = actionType;
            // Stores the given settings by reference. Bosses built from the same instances share
            // them and see each other's edits, and a null argument is stored as null.
            TimingSettings = timingSettings;
            LazerSettings = lazerSettings;
            ShowMode = showMode;
            HideMode = hideMode;
            ShowShift = showShift != null ? (Index2)showShift : new Index2(0, 0);
            BossModeOff = bossModeOff;
        }

        #region Properties

        public int ViewType
        {
            get
            {
                return viewType;
            }
            set
            {
                viewType = value;
            }
        }
        public int ActionType
        {
            get
            {
                return actionType;
            }
            set
            {
                actionType = value;
            }
        }
        public BossTimingSettings TimingSettings {
            get {
                return timingSettings;
            }
            set {
                timingSettings = value;
            }
        }
        public BossLazerSettings LazerSettings {
            get {
                return lazerSettings;
            }
            set {
                lazerSettings = value;
            }
        }
        public ShowBossCreepMode ShowMode
        {
            get
            {
                return showMode;
            }
            set
            {
                showMode = value;
            }
        }
        public HideBossCreepMode HideMode
        {
            get
            {
                return hideMode;
            }
            set
            {
                hideMode = value;
            }
        }
        public Index2 ShowShift {
            get {
                return showShift;
            }
            set {
                showShift = value;
            }
        }
        public bool BossModeOff
        {
            get
            {
                return bossModeOff;
            }
            set
            {
                bossModeOff = value;
            }
        }
        #endregion
    }

    [System.Serializable]
    public class PresetupDungeonLevel
    {
        [SerializeField]
        private SpawnLevelsSettings spawnSettings;
        /// <summary>
        /// Starts as an empty list only when the parameterless constructor is used. The other
        /// constructors replace it with the caller's list, which the level then shares with the
        /// caller.
        /// </summary>
        [SerializeField]
        private List<PresetupDungeonBoss> bosses = new List<PresetupDungeonBoss>();


        /// <summary>
        /// Defaults used by the parameterless constructor; every other constructor overwrites all
        /// six factors.
        /// </summary>
        [SerializeField]
        private float totalDuration = 15f;
        [SerializeField]
        private float chartsPeriodFactor = 15f;
        [SerializeField]
        private float startDurationFactor = 1.5f;
        [SerializeField]
        private float endDurationFactor = 1.2f;
        [SerializeField]
        private float startCooldawnFactor = 1.5f;
        [SerializeField]
        private float endCooldawnFactor = 1.2f;

        public PresetupDungeonLevel() { }
        /// <summary>
        /// The parameters list the cooldown factors before the duration factors, the reverse of the
        /// field order, so positional arguments must follow this signature. spawnSettings keeps its
        /// default value.
        /// </summary>
        public PresetupDungeonLevel(List<PresetupDungeonBoss> bosses, float totalDuration, float chartsPeriodFactor, float startCooldawnFactor, float endCooldawnFactor, float startDurationFactor, float endDurationFactor)
        {
            this.bosses = bosses;

            this.totalDuration = totalDuration;
            this.chartsPeriodFactor = chartsPeriodFactor;

            this.startCooldawnFactor = startCooldawnFactor;
            this.endCooldawnFactor = endCooldawnFactor;

            this.startDurationFactor = startDurationFactor;
            this.endDurationFactor = endDurationFactor;
        }
        /// <summary>
        /// Maps StartCooldawn and EndCooldawn to the cooldown factors, and StartDuration and
        /// EndDuration to the duration factors. spawnSettings keeps its default value.
        /// </summary>
        public PresetupDungeonLevel(List<PresetupDungeonBoss> bosses, DungeonConfig dungeonConfig)
        {
            this.bosses = bosses;

            totalDuration = dungeonConfig.TotalDuration;
            chartsPeriodFactor = dungeonConfig.ChartsPeriodFactor;
            startCooldawnFactor = dungeonConfig.StartCooldawn;
            endCooldawnFactor = dungeonConfig.EndCooldawn;
            startDurationFactor = dungeonConfig.StartDuration;
            endDurationFactor = dungeonConfig.EndDuration;
        }
        /// <summary>
        /// Works like the seven-factor constructor but also sets spawnSettings, the only
        /// constructor that does.
        /// </summary>
        public PresetupDungeonLevel(List<PresetupDungeonBoss> bosses, float totalDuration, float chartsPeriodFactor, float startCooldawnFactor, float endCooldawnFactor, float startDurationFactor, float endDurationFactor, SpawnLevelsSettings spawnSettings)
        {
            this.bosses = bosses;

            this.totalDuration = totalDuration;
            this.chartsPeriodFactor = chartsPeriodFactor;

            this.startCooldawnFactor = startCooldawnFactor;
            this.endCooldawnFactor = endCooldawnFactor;

            this.startDurationFactor = startDurationFactor;
            this.endDurationFactor = endDurationFactor;

            this.spawnSettings = spawnSettings;
        }

        #region Properties

        public List<PresetupDungeonBoss> Bosses
        {
            get
            {
                return bosses;
            }
            set
            {
                bosses = value;
            }
        }
        /// <summary>
        /// Worked out on every read: a TotalDuration of 15 with a BossDuration of 4 gives 19.
        /// </summary>
        public float DungeonDuration => TotalDuration + BossDuration;
        /// <summary>
        /// This auto-property's backing field is not marked [SerializeField], so Unity does not
        /// save it. It starts at 0 and must be set at runtime before DungeonDuration includes any
        /// boss time.
        /// </summary>
        public float BossDuration { get; set; }
        public float TotalDuration
        {
            get
            {
                return totalDuration;
            }
            set
            {
                totalDuration = value;
            }
        }
        public float ChartsPeriodFactor
        {
            get
            {
                return chartsPeriodFactor;
            }
            set
            {
                chartsPeriodFactor = value;
            }
        }
        public float StartCooldawnFactor
        {
            get
            {
                return startCooldawnFactor;
            }
            set
            {
                startCooldawnFactor = value;
            }
        }
        public float EndCooldawnFactor
        {
            get
            {
                return endCooldawnFactor;
            }
            set
            {
                endCooldawnFactor = value;
            }
        }
        public float StartDurationFactor
        {
            get
            {
                return startDurationFactor;
            }
            set
            {
                startDurationFactor = value;
            }
        }
        public float EndDurationFactor
        {
            get
            {
                return endDurationFactor;
            }
            set
            {
                endDurationFactor = value;
            }
        }
        public SpawnLevelsSettings SpawnSettings
        {
            get
            {
                return spawnSettings;
            }
            set
            {
                spawnSettings = value;
            }
        }
        #endregion

    }

    [System.Serializable]
    public class PresetupLocation
    {
        [SerializeField]
        private List<PresetupDungeon> levels;

        public PresetupLocation() { }
    }
}
