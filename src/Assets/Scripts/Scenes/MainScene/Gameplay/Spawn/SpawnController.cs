/*
 * Drives creep spawning for one run through the levels of the player's selected dungeon. While
 * unlocked, Update does nothing until the presetup spawn manager is idle. It then does one of four
 * things: shows the teaching rows once, reports a win when no levels are left, spawns the current
 * level's boss and moves to the next level when the timing has expired, or lets spawnTiming call
 * onSpawn. onSpawn takes the next wave and either places content movers, runs creeps along the
 * lines those movers affect, or runs pooled creeps on lines chosen by spawnLines. The constructor
 * leaves the controller locked, and Reset is what loads the first level's timing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns;
using Assets.Scripts.Scenes.MainScene.Levels;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn {

    public class SpawnController
    {
        private CreepsPoolController creepPool;
        /// <summary>
        /// While true, Update returns at once. It starts true and changes only through Lock.
        /// </summary>
        private bool locked = true;
        private ISpawnLevels spawnLevels;
        private ISpawnTiming spawnTiming;
        private ISpawnLines spawnLines;
        private Action<Creep> creepSpawnCallback;
        private Action<Creep> barierCreepCallback;
        private Action<Creep> passedCreepCallback;
        private Action winCallback;
        /// <summary>
        /// Counts the waves spawned since Reset. It is passed to each creep, and its parity picks
        /// the creep's direction.
        /// </summary>
        private int waveIndex;
        /// <summary>
        /// Index into the selected dungeon's Levels. Once it is past the end, SelectedLevel becomes
        /// null and the next idle Update reports a win.
        /// </summary>
        private int levelIndex;
        /// <summary>
        /// The level whose boss was spawned most recently. ResetPresetup spawns this boss again.
        /// </summary>
        private PresetupDungeonLevel lastBossLevel;
        private PresetupSpawnManager presetupSpawnManager;
        private ContentMovers contentMovers;
        /// <summary>
        /// Gives the number of mover placements tried for each InvertorStart wave, drawn from 2, 3
        /// and 3.
        /// </summary>
        private ShufleLoopCollection<int> moversCountShufle = new ShufleLoopCollection<int>(() => new List<int> { 2, 3, 3 });
        private ShufleLoopCollection<CreepContentMoverType> moverTypeShufle = new ShufleLoopCollection<CreepContentMoverType>(() => new List<CreepContentMoverType> { CreepContentMoverType.MoveLeft, CreepContentMoverType.MoveRight });
        private ShufleLoopCollection<CreepContentMoverShowType> moverShowTypeShufle = new ShufleLoopCollection<CreepContentMoverShowType>(() => new List<CreepContentMoverShowType> { CreepContentMoverShowType.FromLeft, CreepContentMoverShowType.FromRight, CreepContentMoverShowType.FromTopLeft, CreepContentMoverShowType.FromTopRight });
        /// <summary>
        /// One factor is drawn per InvertorStart wave and shared by every mover placed in that
        /// wave.
        /// </summary>
        private ShufleLoopCollection<float> moverShowFactorShufle = new ShufleLoopCollection<float>(() => new List<float> { 0.4f, 0.2f });
        /// <summary>
        /// Set by Reset. When true, the next idle Update spawns the teaching rows instead of level
        /// content and then clears the flag.
        /// </summary>
        private bool teaching;

        public SpawnController(GameplayMetrics gameplayMetrics, CreepsPoolController creepPool, ContentMovers contentMovers, ISpawnLevels spawnLevels, ISpawnTiming spawnTiming, ISpawnLines spawnLines, 
            Action<Creep> creepSpawnCallback, Action<Creep> barierCreepCallback, Action<Creep> passedCreepCallback, Action winCallback)
        {
            this.GameplayMetrics = gameplayMetrics;
            this.creepPool = creepPool;
            this.contentMovers = contentMovers;

            this.spawnLevels = spawnLevels;
            this.spawnTiming = spawnTiming;
            this.spawnLines = spawnLines;

            this.creepSpawnCallback = creepSpawnCallback;
            this.barierCreepCallback = barierCreepCallback;
            this.passedCreepCallback = passedCreepCallback;
            this.winCallback = winCallback;

            this.locked = true;

            // The presetup manager gets this controller's creep callbacks and delay function. Boss
            // and teaching creeps therefore free their lines and pool slots the same way as wave
            // creeps.
            this.presetupSpawnManager = new PresetupSpawnManager(this.creepPool, 0, this.onCreepStartFallCallback, this.endCreepFallCallback, this.onCreepEndLifeCallback, this.getCreepMovingDelay);
        }

        public GameplayMetrics GameplayMetrics { get; protected set; }
        /// <summary>
        /// Passed to spawnLines when choosing lines. Reset sets it, and every Tap wave flips it.
        /// </summary>
        public BarierState SpawnBarierState { get; protected set; }

        /// <summary>
        /// Reads the current player's selected dungeon on each access. For example, with 3 levels,
        /// levelIndex 3 fails the index check and gives null.
        /// </summary>
        public PresetupDungeonLevel SelectedLevel
        {
            get
            {
                List<PresetupDungeonLevel> levels = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.SelectedDungeon.Levels;
                return ListHelper.IsValidIndex(levels, this.levelIndex) ? levels[this.levelIndex] : null;
            }
        }

        public void Update()
        {
            if (locked)
                return;

            // Level progress waits while a boss or teaching sequence is running, so regular waves
            // stop during a boss.
            if (presetupSpawnManager.IsComplete())
            {
                if (GameController.Instance.GameBackground.BossMode)
                    GameController.Instance.GameBackground.BossMode = false;

                // Returns after starting the rows, so the following idle frame goes on to the
                // level itself.
                if (teaching)
                {
                    presetupSpawnManager.SpawnCustomMessage(PresetupSpawnHelper.GetTeachingRows());
                    teaching = false;
                    return;
                }

                if (SelectedLevel == null)
                {
                    Lock(true);
                    this.winCallback();
                    return;
                }

                // The boss of the finished level is spawned before levelIndex advances. resetSpawn
                // then loads the next level, or clears timing when that level is null.
                if (this.spawnTiming.IsExpired())
                {
                    this.lastBossLevel = SelectedLevel;
                    this.presetupSpawnManager.SpawnDungeonLevelBoss(SelectedLevel);

                    this.levelIndex++;
                    this.resetSpawn(SelectedLevel);
                }
                else
                {
                    this.spawnTiming.Update(onSpawn);
                }

                GameController.Instance.BarierStateView.Refresh(contentMovers.MoversLines, contentMovers.EffectLines);
            }
        }

        public void Lock(bool state)
        {
            // Pausing reaches every taken creep and the presetup manager, not just the update
            // loop.
            this.locked = state;

            this.creepPool.ForeachTaken(creep =>
            {
                creep.PauseCreep(state);
                return true;
            });

            if (state)
                this.presetupSpawnManager.Pause();
            else
                this.presetupSpawnManager.UnPause();
        }

        /// <summary>
        /// Stops the presetup manager and all creeps before freeing lines and movers, so nothing
        /// still running keeps a line. It then loads level 0. The barrier state and the teaching
        /// flag are set after that.
        /// </summary>
        public void Reset(BarierState barierState, bool teaching = false)
        {
            lastBossLevel = null;

            this.waveIndex = 0;
            this.levelIndex = 0;

            this.presetupSpawnManager.Stop();

            GameController.Instance.GameBackground.BossMode = false;

            this.creepPool.ForeachTaken(creep =>
            {
                creep.StopCreep();
                return true;
            });

            this.contentMovers.Reset();
            this.spawnLines.ReleaseAllLineIndexes();

            this.resetSpawn(SelectedLevel);

            this.SpawnBarierState = barierState;
            this.teaching = teaching;

            GameController.Instance.BarierStateView.Refresh();
        }

        public bool IsPresetupMode()
        {
            return !this.presetupSpawnManager.IsComplete();
        }

        /// <summary>
        /// Restarts the running boss sequence from the start, after clearing creeps, lines and
        /// movers. It does nothing when no sequence is running.
        /// </summary>
        public void ResetPresetup()
        {
            if (!this.presetupSpawnManager.IsComplete())
            {
                this.presetupSpawnManager.Stop();
                this.creepPool.ForeachTaken(creep =>
                {
                    creep.StopCreep();
                    return true;
                });

                this.spawnLines.ReleaseAllLineIndexes();
                this.contentMovers.Reset();
                this.presetupSpawnManager.SpawnDungeonLevelBoss(lastBossLevel);
            }
        }

        /// <summary>
        /// A null level empties both timing and waves. Otherwise the settings build a period
        /// sequence from the level's duration and factors, spawnTiming loads it, and the resulting
        /// items go to spawnLevels with the level's spawn settings.
        /// </summary>
        private void resetSpawn(PresetupDungeonLevel level)
        {
            if (level == null)
            {
                this.spawnTiming.Reset();
                this.spawnLevels.Reset(null, null);
            }
            else
            {
                var spawnPeriods = SettingsSingleton<PresetupLocationsSettings, PresetupLocationsSettings.PathSettings>.Instance.GetSpawnPeriodsSequence(level.TotalDuration, level.ChartsPeriodFactor, level.StartCooldawnFactor, level.EndCooldawnFactor,
                   level.StartDurationFactor, level.EndDurationFactor);
                var spawnTimingItems = this.spawnTiming.Load(spawnPeriods);
                this.spawnLevels.Reset(spawnTimingItems, level.SpawnSettings);
            }
        }

        /// <summary>
        /// Called by spawnTiming.Update with the moving duration for the current step.
        /// </summary>
        private void onSpawn(float movingDuration)
        {
            float scale = 1.0f;

            var wave = this.spawnLevels.TakeWave();
            // A null wave is logged and skipped without advancing waveIndex.
            if (wave == null)
            {
                DebugController.LogError("Error! SpawnController.onSpawn() - NULL WAVE !!!!");
                return;
            }

            if (wave.Kind == WaveKind.InvertorStart)
            {
                // Range(1, 100) returns 1 to 99, so values 1 to 19 (about 19 in 99) pick
                // Hit, and the rest pick Pass.
                CreepInteractType creepInteractType = UnityEngine.Random.Range(1, 100) < 20 ? CreepInteractType.Hit : CreepInteractType.Pass;

                // The mover type, count and show factor are fixed for the whole wave. The show
                // type is drawn again for each mover.
                var moverType = this.moverTypeShufle.TakeItem();
                var moverCount = this.moversCountShufle.TakeItem();
                var moverShowFactor = this.moverShowFactorShufle.TakeItem();

                for (int i = 0; i < moverCount; i++)
                {
                    // When movers are not ready, that attempt is skipped and the loop goes on to
                    // the next one.
                    if (!contentMovers.IsReadyForSpawn)
                        continue;

                    var restricedLines = new List<int>() { 0, 9 };
                    restricedLines.AddRange(contentMovers.MoversLines);

                    // The line is taken only to find a free one. It is released right after
                    // AddMover, so the mover does not keep it reserved, and -1 skips that attempt.
                    int lineIndex = this.spawnLines.TakeLineIndex(this.SpawnBarierState, creepInteractType, restricedLines, new Collection<int>());
                    if(lineIndex != -1)
                    {
                        this.contentMovers.AddMover(moverType, lineIndex, this.getCreepMovingDelay(CreepType.CreepNormal, movingDuration), this.getCreepMovingDuration(CreepType.CreepNormal, movingDuration),
                          this.moverShowTypeShufle.TakeItem(), moverShowFactor);
                        spawnLines.ReleaseLineIndex(lineIndex);
                    }
                }
            }
            else if (wave.Kind == WaveKind.InvertorEnd)
            {
                // A snapshot of the lines is taken before the loop, which calls TakeMoverForLine
                // for each line.
                var effectLines = this.contentMovers.EffectLines.ToList();
                foreach (var line in effectLines)
                {
                    // These creeps take no line from spawnLines, and creepSpawnCallback is not
                    // called for them.
                    var creep = this.creepPool.TakeSlot(CreepType.CreepNormal);
                    creep.RunCreep(line, this.waveIndex, scale, this.onCreepStartFallCallback, this.endCreepFallCallback, this.onCreepEndLifeCallback,
                     getCreepMovingDelay(creep.CreepType, movingDuration), 0f, getCreepMovingDuration(creep.CreepType, movingDuration), contentMovers.TakeMoverForLine(line), this.waveIndex % 2 == 0 ? 1 : -1);
                }
            }
            else
            {
                foreach (var creepType in wave.SpawnObjects.Keys)
                {
                    int creepsNumber = wave.SpawnObjects[creepType];

                    for (int num = 0; num < creepsNumber; num++)
                    {
                        // Lines that hold movers or effects are excluded. -1 skips only this
                        // creep, and the rest of the wave is still tried.
                        int lineIndex = this.spawnLines.TakeLineIndex(this.SpawnBarierState, wave.UserAction, creepType, this.contentMovers.NotFreeLines, new Collection<int>());
                        if (lineIndex == -1)
                        {
                            DebugController.LogWarning("Error! SpawnController.onSpawn() - no free lines");
                            continue;
                        }

                        var creep = this.creepPool.TakeSlot(creepType);
                        this.creepSpawnCallback(creep);
                        // Direction is 1 on even waves and -1 on odd ones, so wave 4 gives 1 and
                        // wave 5 gives -1.
                        creep.RunCreep(lineIndex, this.waveIndex, scale, this.onCreepStartFallCallback, this.endCreepFallCallback, this.onCreepEndLifeCallback,
                            getCreepMovingDelay(creep.CreepType, movingDuration), 0f, getCreepMovingDuration(creep.CreepType, movingDuration), 
                            new NormalizeCreepContentMover(), this.waveIndex % 2 == 0 ? 1 : -1);
                    }
                }

                // Left becomes Right, and any other state becomes Left.
                if (wave.UserAction == UserAction.Tap)
                    this.SpawnBarierState = this.SpawnBarierState == BarierState.Left ? BarierState.Right : BarierState.Left;
            }

            this.waveIndex++;

            GameController.Instance.BarierStateView.Refresh(contentMovers.MoversLines, contentMovers.EffectLines);
        }

        /// <summary>
        /// The line is freed as soon as the creep starts falling, so a new creep can take it while
        /// this one finishes.
        /// </summary>
        private void onCreepStartFallCallback(Creep creep)
        {
            spawnLines.ReleaseLineIndex(creep.LineIndex);
        }

        private void endCreepFallCallback(Creep creep)
        {
            barierCreepCallback(creep);
        }

        private void onCreepEndLifeCallback(Creep creep)
        {
            // The callback runs before the slot is released, so it still sees the creep as it was.
            this.passedCreepCallback(creep);
            this.creepPool.ReleaseSlot(creep);
        }

        /// <summary>
        /// Slow and Normal creeps wait 0.8. Fast creeps wait 0.8 plus half the moving duration, so
        /// with a duration of 1.0 the wait is 1.3. An unknown speed is logged and gives 0.
        /// </summary>
        private float getCreepMovingDelay(CreepType creepType, float movingDuration)
        {
            var speed = CreepSpeedUtils.GetCreepSpeed(creepType);
            float stepDistance = 0.8f;
            switch (speed)
            {
                case CreepSpeed.Slow:
                    return stepDistance;
                case CreepSpeed.Normal:
                    return stepDistance;
                case CreepSpeed.Fast:
                    return stepDistance + movingDuration / 2.0f;
            }

            DebugController.LogError(string.Format("Error! SpawnController.getCreepMovingDuration(creepType = {0}) - undefined CreepType speed kind", creepType.ToString()));
            return 0;
        }

        /// <summary>
        /// Slow creeps get 0, Normal creeps get the full duration and Fast creeps get half. With a
        /// duration of 1.0, Fast ends at 1.3 + 0.5 = 1.8, the same as Normal at 0.8 + 1.0.
        /// </summary>
        private float getCreepMovingDuration(CreepType creepType, float movingDuration)
        {
            var speed = CreepSpeedUtils.GetCreepSpeed(creepType);
            switch (speed)
            {
                case CreepSpeed.Slow:
                    return 0.0f;
                case CreepSpeed.Normal:
                    return movingDuration;
                case CreepSpeed.Fast:
                    return movingDuration / 2.0f;
            }

            DebugController.LogError(string.Format("Error! SpawnController.getCreepMovingDuration(creepType = {0}) - undefined CreepType speed kind", creepType.ToString()));
            return movingDuration;
        }
    }
}
