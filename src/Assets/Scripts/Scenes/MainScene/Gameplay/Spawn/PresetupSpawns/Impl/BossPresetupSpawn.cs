/*
 * Runs a boss encounter as a chain of timed scenarios. After a warm-up it shows the boss message
 * and switches the background into boss mode. It then plays three phases in order: a show phase
 * that takes creeps from the pool into a grid, a life phase of moves, laser shots and shrinks
 * applied to those creeps, and a hide phase that removes them. Each phase is built only when the
 * previous one has finished, because it reads the creeps that the earlier phase added to
 * scenarioCreeps. Playing, Pause, UnPause and Stop inspect the four scenario fields, so each phase
 * can be controlled while it runs.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns.Impl
{
    using Assets.PriteLor.Scripts.Core.Helpers;
    using Assets.PriteLor.Scripts.Core.Structs;
    using Assets.DravonexFramework.Scripts.Core.SyncCodes;
    using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
    using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
    using Assets.DravonexFramework.Scripts.Core.Tween;
    using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
    using Assets.Scripts.Scenes.MainScene.Creeps;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model;
    using Assets.Scripts.Scenes.MainScene.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class BossPresetupSpawn : PresetupSpawn
    {
        /// <summary>
        /// Creeps taken from the pool during the show phase. The life phase, the hide phase and the
        /// creep waiters all act on this shared list, and it is emptied each time a show scenario
        /// is built.
        /// </summary>
        private List<Creep> scenarioCreeps = new List<Creep>();
        /// <summary>
        /// Outer scenario started by Spawn, which nests the whole phase chain. The three fields
        /// below hold each phase once it has started, so that phase can be paused or stopped
        /// directly.
        /// </summary>
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario bossScenario;
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario showBossScenario;
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario lifeBossScenario;
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario hideBossScenario;
        private Vector3 creepLocalSize = new Vector2(2, 2);

        /// <summary>
        /// All arguments go to the base class and no setup is added; the scenario fields stay null
        /// until Spawn runs.
        /// </summary>
        public BossPresetupSpawn(CreepsPoolController creepPool,
                                 int waveIndex,
                                 Action<Creep> onCreepStartFallCallback,
                                 Action<Creep> endCreepFallCallback,
                                 Action<Creep> onCreepEndLifeCallback,
                                 Func<CreepType, float, float> getCreepMovingDelay)
                : base(creepPool,
                       waveIndex,
                       onCreepStartFallCallback,
                       endCreepFallCallback,
                       onCreepEndLifeCallback,
                       getCreepMovingDelay)
        {
        }

        public override bool Playing
        {
            get
            {
                // A phase that has not started yet is null and does not count here, but the outer
                // bossScenario stays incomplete until the hide phase ends, so it covers the gaps
                // between phases.
                if (bossScenario != null && !bossScenario.IsComplete()) return true;
                if (showBossScenario != null && !showBossScenario.IsComplete()) return true;
                if (lifeBossScenario != null && !lifeBossScenario.IsComplete()) return true;
                if (hideBossScenario != null && !hideBossScenario.IsComplete()) return true;
                return false;
            }
        }

        public override void Pause()
        {
            // Only scenarios that are running and not yet paused get Pause, so a second Pause call
            // leaves already paused ones alone.
            if (bossScenario != null && !bossScenario.IsComplete() && !bossScenario.IsPause)
            {
                bossScenario.Pause();
            }
            if (showBossScenario != null && !showBossScenario.IsComplete() && !showBossScenario.IsPause)
            {
                showBossScenario.Pause();
            }
            if (lifeBossScenario != null && !lifeBossScenario.IsComplete() && !lifeBossScenario.IsPause)
            {
                lifeBossScenario.Pause();
            }
            if (hideBossScenario != null && !hideBossScenario.IsComplete() && !hideBossScenario.IsPause)
            {
                hideBossScenario.Pause();
            }
        }

        public override void UnPause()
        {
            // Resuming calls Play only on scenarios that are incomplete and paused, mirroring
            // Pause; finished scenarios are left alone.
            if (bossScenario != null && !bossScenario.IsComplete() && bossScenario.IsPause)
            {
                bossScenario.Play();
            }
            if (showBossScenario != null && !showBossScenario.IsComplete() && showBossScenario.IsPause)
            {
                showBossScenario.Play();
            }
            if (lifeBossScenario != null && !lifeBossScenario.IsComplete() && lifeBossScenario.IsPause)
            {
                lifeBossScenario.Play();
            }
            if (hideBossScenario != null && !hideBossScenario.IsComplete() && hideBossScenario.IsPause)
            {
                hideBossScenario.Play();
            }
        }

        public override void Stop()
        {
            if (bossScenario != null && !bossScenario.IsComplete())
            {
                bossScenario.Stop();
            }
            if (showBossScenario != null && !showBossScenario.IsComplete())
            {
                showBossScenario.Stop();
            }
            if (lifeBossScenario != null && !lifeBossScenario.IsComplete())
            {
                lifeBossScenario.Stop();
            }
            if (hideBossScenario != null && !hideBossScenario.IsComplete())
            {
                hideBossScenario.Stop();
            }
            // BossMode is cleared whatever the state, even when the chain never reached the step
            // where bossModeOff would clear it.
            GameController.Instance.GameBackground.BossMode = false;
        }

        /// <summary>
        /// Parameters pass straight into generateBossScenario, where showShift and commonDelay come
        /// in a different order, so keep the two calls matched when editing. A second call assigns
        /// a new bossScenario, and the previous one is not stopped here.
        /// </summary>
        public void Spawn(float showPause,
                          float fallDuration,
                          float waveFallDelay,
                          float fallFactorDelta,
                          float commonDelay,
                          BossLazerSettings lazerSettings,
                          List<List<int>> bossView,
                          List<BossLifeAction> lifeActions,
                          ShowBossCreepMode showMode,
                          HideBossCreepMode hideMode,
                          Index2 showShift,
                          float neonDelay,
                          bool bossModeOff)
        {
            // A fixed two-second timer comes first. The boss message and the background switch
            // then happen as instant actions before the phase chain starts.
            bossScenario = new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(new TimeWaiterScenarioItem(2, true),
                                                                                              new ActionScenarioItem(() =>
                                                                                              {
                                                                                                  GameController.Instance.MessageWidget.ShowMessage(MessageWidgetItemType.Boss);
                                                                                              }),
                                                                                              new ActionScenarioItem(() =>
                                                                                              {
                                                                                                  GameController.Instance.GameBackground.BossMode = true;
                                                                                              }),
                                                                                              generateBossScenario(showPause,
                                                                                                                   fallDuration,
                                                                                                                   waveFallDelay,
                                                                                                                   fallFactorDelta,
                                                                                                                   showShift,
                                                                                                                   commonDelay,
                                                                                                                   lazerSettings,
                                                                                                                   bossView,
                                                                                                                   lifeActions,
                                                                                                                   showMode,
                                                                                                                   hideMode,
                                                                                                                   neonDelay,
                                                                                                                   bossModeOff));
            bossScenario.Play();
        }

        /// <summary>
        /// Sequence: wait showPause, start the show phase and wait for it, start the life phase and
        /// wait for it, start the hide phase, wait 1.8 seconds, optionally leave boss mode, then
        /// wait for the hide phase to end.
        /// </summary>
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario generateBossScenario(float showPause,
                                                                                                     float fallDuration,
                                                                                                     float waveFallDelay,
                                                                                                     float fallFactorDelta,
                                                                                                     Index2 showShift,
                                                                                                     float commonFallDelay,
                                                                                                     BossLazerSettings lazerSettings,
                                                                                                     List<List<int>> bossView,
                                                                                                     List<BossLifeAction> lifeActions,
                                                                                                     ShowBossCreepMode showMode,
                                                                                                     HideBossCreepMode hideMode,
                                                                                                     float neonDelay,
                                                                                                     bool bossModeOff)
        {
            return new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(new TimeWaiterScenarioItem(showPause, true),
                                                                                      new ActionScenarioItem(() =>
                                                                                      {
                                                                                          // The show scenario is generated when this action
                                                                                          // runs, not when the outer scenario is built; the
                                                                                          // scenario returned by Play is stored so the
                                                                                          // controls and the next item can reach it.
                                                                                          showBossScenario = Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario.Play(generateShowBossScenario(fallDuration, waveFallDelay, fallFactorDelta, showShift, commonFallDelay, bossView, showMode, neonDelay));
                                                                                      }),
                                                                                      new LazyAsyncOperationScenarioItem(() =>
                                                                                      {
                                                                                          // The lazy item reads the field only when it is
                                                                                          // reached. An eager reference would capture null,
                                                                                          // because the field is assigned by the previous
                                                                                          // action.
                                                                                          return showBossScenario;
                                                                                      }),
                                                                                      new ActionScenarioItem(() =>
                                                                                      {
                                                                                          // This is built only after the show phase completes,
                                                                                          // so scenarioCreeps already holds every spawned
                                                                                          // creep, and their settled positions decide which
                                                                                          // creep is the bottom of each line.
                                                                                          lifeBossScenario = Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario.Play(generateLifeBossScenario(lifeActions, lazerSettings));
                                                                                      }),
                                                                                      new LazyAsyncOperationScenarioItem(() =>
                                                                                      {
                                                                                          return lifeBossScenario;
                                                                                      }),
                                                                                      new ActionScenarioItem(() =>
                                                                                      {
                                                                                          // The hide phase is not awaited right away: the 1.8
                                                                                          // second timer and the boss-mode switch run while
                                                                                          // creeps are already hiding, and the chain waits for
                                                                                          // the hide phase only after them.
                                                                                          hideBossScenario = Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario.Play(generateHideBossScenario(hideMode));
                                                                                      }),
                                                                                      new TimeWaiterScenarioItem(1.8f, true),
                                                                                      new ActionScenarioItem(() =>
                                                                                      {
                                                                                          // When bossModeOff is false the background stays in
                                                                                          // boss mode after this chain; in this class only
                                                                                          // Stop clears it then.
                                                                                          if (bossModeOff)
                                                                                          {
                                                                                              GameController.Instance.GameBackground.BossMode = false;
                                                                                          }
                                                                                      }),
                                                                                      new LazyAsyncOperationScenarioItem(() =>
                                                                                      {
                                                                                          return hideBossScenario;
                                                                                      }));
        }

        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario generateShowBossScenario(float fallDuration,
                                                                                                        float waveFallDelay,
                                                                                                        float fallFactorDelta,
                                                                                                        Index2 showShift,
                                                                                                        float commonFallDelay,
                                                                                                        List<List<int>> rows,
                                                                                                        ShowBossCreepMode showMode,
                                                                                                        float neonDelay)
        {
            // convertToWaves yields rows, each holding one or more waves of creep type ids; each
            // wave becomes one spawn action below.
            var waves = convertToWaves(rows);

            // The list is emptied as soon as the show scenario is built; creeps are added back
            // only when the spawn actions below run.
            scenarioCreeps.Clear();

            var items = new List<ISyncScenarioItem>();
            for (int rowIndex = 0, waveCounter = 0; rowIndex < waves.Count; rowIndex++)
            {
                var wavesRow = waves[rowIndex];
                for (var i = 0; i < wavesRow.Count; i++)
                {
                    var spawnWave = wavesRow[i];
                    // wave counts rows from the end. With 3 rows, row 0 gives 2 and row 2 gives 0,
                    // so with fallFactorDelta 0.1 the fallPosFactor is 0.8 for the first row and
                    // 1.0 for the last.
                    var wave = waves.Count - 1 - rowIndex;
                    // waveCounter runs across all rows, so each wave waits one waveFallDelay
                    // longer than the one before. For example, commonFallDelay 0.5 and
                    // waveFallDelay 0.2 give 0.5, 0.7 and 0.9 for the first three waves.
                    float fallPause = commonFallDelay + waveFallDelay * waveCounter;
                    float fallPosFactor = 1 - fallFactorDelta * wave;
                    // Even rows get direction 1 and odd rows -1, so the direction alternates row
                    // by row.
                    var showDir = rowIndex % 2 == 0 ? 1 : -1;
                    // A for-loop variable is one variable shared by all iterations, so the lambda
                    // needs this copy; without it every action would see the final rowIndex, which
                    // equals waves.Count.
                    int rowIndexCache = rowIndex;

                    items.Add(new ActionScenarioItem(() =>
                    {
                        spawnPresetupBossWave(rowIndexCache, fallDuration, fallPause, fallPosFactor, fallFactorDelta, showShift, spawnWave, showDir, showMode, neonDelay);
                    }));
                    waveCounter++;
                }
            }

            // Appended after all spawn actions; it holds one waiter for each creep that is in
            // scenarioCreeps at the moment it is built.
            items.Add(generateWaitCreepsScenario());

            return new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(items);
        }

        /// <summary>
        /// Spawns one wave. Each entry that is not Undefind takes a creep from the pool, starts its
        /// boss show and is recorded in scenarioCreeps.
        /// </summary>
        private void spawnPresetupBossWave
        (int rowIndex,
         float fallDuration,
         float fallPause,
         float fallFactor,
         float fallFactorDelta,
         Index2 showShift,
         List<int> creeps,
         int showDir,
         ShowBossCreepMode showMode,
         float neonDelay)
        {
            for (int i = 0; i < creeps.Count; i++)
            {
                var creepType = (CreepType)creeps[i];
                // Skipping leaves i counting, so an Undefind entry leaves a gap and later creeps
                // keep their column index in Index2(i, rowIndex).
                if (creepType == CreepType.Undefind) continue;
                var creep = creepPool.TakeSlot(creepType);
                // Both the moving delay and the moving duration are derived from fallDuration for
                // each creep type, through the constructor's getCreepMovingDelay and the base
                // getCreepMovingDuration. Each creep gets a new content mover.
                creep.ShowBossCreep(i,
                                    bossWaveIndex,
                                    fallFactor,
                                    fallFactorDelta,
                                    showShift,
                                    onCreepStartFallCallback,
                                    endCreepFallCallback,
                                    onCreepEndLifeCallback,
                                    getCreepMovingDelay(creep.CreepType, fallDuration),
                                    fallPause,
                                    getCreepMovingDuration(creep.CreepType, fallDuration),
                                    new NormalizeCreepContentMover(),
                                    showDir,
                                    new Index2(i, rowIndex),
                                    showMode,
                                    neonDelay);
                // Registering the creep here lets the life and hide phases move it, shoot from it,
                // shrink it and hide it.
                scenarioCreeps.Add(creep);

            }
            // Incremented once per wave, even when every entry was Undefind. The counter is
            // static, so it keeps growing across all boss instances.
            bossWaveIndex++;
        }

        /// <summary>
        /// Finds the lowest creep in each shootable line, then turns each life action, in order,
        /// into scenario items after a first one-second wait. Actions of any other type add
        /// nothing.
        /// </summary>
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario generateLifeBossScenario(List<BossLifeAction> lifeActions, BossLazerSettings lazerSettings)
        {
            var bottomLineGameObjects = new Dictionary<int, Creep>();
            // Only LineIndex values 0 to 9 are considered; creeps in other lines never become
            // laser sources.
            var shootableLines = new List<int>() { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            foreach (var creep in scenarioCreeps)
            {
                int lineNumbers = creep.LineIndex;

                if (shootableLines.Contains(lineNumbers))
                {
                    // The first creep seen in a line is kept, then replaced by any creep with a
                    // smaller local y. This leaves the bottom-most creep of each line; at equal
                    // heights the earlier creep stays.
                    if (!bottomLineGameObjects.ContainsKey(lineNumbers))
                    {
                        bottomLineGameObjects.Add(lineNumbers, creep);
                    }
                    else if (creep.transform.localPosition.y < bottomLineGameObjects[lineNumbers].transform.localPosition.y)
                    {
                        bottomLineGameObjects[lineNumbers] = creep;
                    }
                }
            }
            var items = new List<ISyncScenarioItem>() { new TimeWaiterScenarioItem(1) };
            // Shuffled copy of the bottom creeps, used as the pool for random shots.
            var bottomLineGameObjectsRandomList = bottomLineGameObjects.Values.ToList().ShuffleList();
            foreach (var lifeAction in lifeActions)
            {
                var moveAction = lifeAction as BossMoveLifeAction;
                var shootAction = lifeAction as BossShootLifeAction;
                var shrinkAction = lifeAction as BossShrinkLifeAction;
                if (moveAction != null)
                {
                    // Grid moves are scaled by 64 local units, so a MoveVector of (1, -2) becomes
                    // a shift of (64, -128, 0).
                    var moveVector = new Vector3(moveAction.MoveVector.X * 64, moveAction.MoveVector.Y * 64);
                    items.Add(new ActionScenarioItem(() =>
                    {
                        // The move sound loops for the same MoveDuration as the tween that
                        // follows.
                        CreepsSoundProvider.PlaySoundLoop(SoundType.BossMove, moveAction.MoveDuration);
                    }));
                    // Every creep in scenarioCreeps shifts by the same vector in local space.
                    // Their layout is kept, and so is which creep is lowest in each line.
                    items.Add(new MoveTween(scenarioCreeps, moveVector, moveAction.MoveDuration, EaseType.Linear, TweenSpace.Local, TweenEndValueType.Shift));
                }
                else if (shootAction != null)
                {
                    // With no LineShoots, a single shot comes from a random bottom creep with a
                    // mark duration of 0.5 and a shoot duration of 1. The creep is chosen now, at
                    // build time, not when the item plays.
                    if (shootAction.LineShoots.IsEmpty())
                    {
                        if (bottomLineGameObjectsRandomList.IsEmpty())
                        {
                            // When the list is empty, it is refilled with a new shuffle of all
                            // bottom creeps.
                            bottomLineGameObjectsRandomList = bottomLineGameObjects.Values.ToList().ShuffleList();
                        }
                        items.Add(GameController.Instance.LazerViewPull.GenerateShowLazerShotWithMarkScenario(bottomLineGameObjectsRandomList.TakeRandomElement(), 0.5f, 1));
                    }
                    else
                    {
                        var allCreepsViews = new List<ISyncScenarioItem>();
                        foreach (var lineShoot in shootAction.LineShoots)
                        {
                            // A line with no bottom creep, either because no creep is there or
                            // because it lies outside 0 to 9, is logged and skipped; the other
                            // shots of the action still run.
                            if (!bottomLineGameObjects.ContainsKey(lineShoot.LineIndex))
                            {
                                Debug.LogError("unknown bottom creep in line #" + lineShoot.LineIndex);
                                continue;
                            }
                            // Each shot first waits its own Delay. A MarkDuration or ShootDuration
                            // of zero or less falls back to lazerSettings, so 0 means use the
                            // default.
                            var lasershotWithMarkAction = new SyncScenario(new TimeWaiterScenarioItem(lineShoot.Delay), GameController.Instance.LazerViewPull.GenerateShowLazerShotWithMarkScenario(bottomLineGameObjects[lineShoot.LineIndex], (lineShoot.MarkDuration > 0 ? lineShoot.MarkDuration : lazerSettings.MarkDuration), (lineShoot.ShootDuration > 0 ? lineShoot.ShootDuration : lazerSettings.ShootDuration)));
                            allCreepsViews.Add(lasershotWithMarkAction);
                        }
                        // All shots of one action go into a single CompositeItem, which forms one
                        // step of the life sequence.
                        items.Add(new CompositeItem(allCreepsViews));
                    }
                }
                else if(shrinkAction != null)
                {
                    // When this item is reached, Shrink is called on every creep in scenarioCreeps
                    // with the action's state, delay, duration and pivot.
                    items.Add(new ActionScenarioItem(() =>
                    {
                        foreach (var creep in scenarioCreeps)
                        {
                            creep.Shrink(shrinkAction.TagetState,
                                         shrinkAction.Premanent,
                                         shrinkAction.Delay,
                                         shrinkAction.Duration,
                                         shrinkAction.Pivot);
                        }
                    }));
                }
            }
            return new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(items);
        }

        /// <summary>
        /// Plays the explode sound once for any of the three explode modes, tells every creep to
        /// hide with hideMode, then waits for their life cycles to end.
        /// </summary>
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario generateHideBossScenario(HideBossCreepMode hideMode)
        {
            var items = new List<ISyncScenarioItem>
                        {
                            new ActionScenarioItem(() =>
                            {
                                if (hideMode == HideBossCreepMode.ExplodeAndFall ||
                                    hideMode == HideBossCreepMode.ExplodeAndPermanentHide ||
                                    hideMode == HideBossCreepMode.ExplodeDoubleAndPermanentHide)
                                {
                                    CreepsSoundProvider.PlaySound(SoundType.BossExplode);
                                }
                                foreach (var creep in scenarioCreeps)
                                {
                                    creep.HideBossCreep(hideMode);
                                }
                            })
                        };
            items.Add(generateWaitCreepsScenario());
            return new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(items);
        }

        /// <summary>
        /// Captures scenarioCreeps as it is at build time, so creeps added later get no waiter.
        /// </summary>
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario generateWaitCreepsScenario()
        {
            //wait last creep
            var result = new List<ISyncScenarioItem>();
            foreach (var c in scenarioCreeps)
            {
                var creep = c;
                // The waiter is created only when the item is reached. It completes once the creep
                // is gone or its lifeCicleScenario is complete.
                result.Add(new LazyScenarioItem(() =>
                {
                    // Creep is a Unity component, so null == creep is also true once the creep
                    // object has been destroyed.
                    return new SimpleConditionWaiter(() => null == creep || Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario.IsComplete(creep.lifeCicleScenario));
                }));
            }
            return new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(result);
        }
        /// <summary>
        /// Shared by all BossPresetupSpawn instances and never reset in this class; boss waves are
        /// numbered with it instead of the base waveIndex.
        /// </summary>
        private static int bossWaveIndex = 0;
    }
}
