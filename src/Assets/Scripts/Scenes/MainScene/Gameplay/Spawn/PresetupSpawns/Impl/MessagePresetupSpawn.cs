/*
 * Spawns a message wave by wave from a grid of creep type ids and tracks the run in one scenario,
 * so it can be paused, resumed or stopped. Spawn builds that scenario: a 2.5 second wait, then a
 * CompositeItem that pairs the per-wave spawn actions with a timer sized from the delays and the
 * moving duration.
 */
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns.Impl
{
    using Assets.DravonexFramework.Scripts.Core.SyncCodes;
    using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
    using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
    using Assets.Scripts.Scenes.MainScene.Creeps;
    using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model;
    using System;
    using System.Collections.Generic;

    public class MessagePresetupSpawn : PresetupSpawn
    {
        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario messageScenario;

        public MessagePresetupSpawn(CreepsPoolController creepPool,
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
                return messageScenario != null && !messageScenario.IsComplete();
            }
        }

        public override void Pause()
        {
            if (messageScenario != null && !messageScenario.IsComplete() && !messageScenario.IsPause)
            {
                messageScenario.Pause();
            }
        }

        public override void UnPause()
        {
            if (messageScenario != null && !messageScenario.IsComplete() && messageScenario.IsPause)
            {
                messageScenario.Play();
            }
        }

        public override void Stop()
        {
            if (messageScenario != null && !messageScenario.IsComplete())
            {
                messageScenario.Stop();
            }
        }

        public void Spawn(float movingDuration,
                          float waveDelay,
                          float fallFactorDelta,
                          float commonDelay,
                          List<List<int>> rows)
        {
            // Assigns a new messageScenario; an earlier one is not stopped here.
            messageScenario = generateMessageScenario(movingDuration, waveDelay, fallFactorDelta, commonDelay, rows);
            messageScenario.Play();
        }

        private Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario generateMessageScenario(float movingDuration,
                                                                                          float waveDelay,
                                                                                          float fallFactorDelta,
                                                                                          float commonDelay,
                                                                                          List<List<int>> rows)
        {
            // Reverses the caller's list in place, so the last row given is spawned first. Passing
            // the same list again reverses it back.
            rows.Reverse();
            var waves = convertToWaves(rows);

            int allCreepsCount = 0;

            var items = new List<ISyncScenarioItem>();
            for (int rowIndex = 0, waveCounter = 0; rowIndex < waves.Count; rowIndex++)
            {
                var wavesRow = waves[rowIndex];
                for (var i = 0; i < wavesRow.Count; i++)
                {
                    var spawnWave = wavesRow[i];
                    // Same math as the boss show: with 4 rows and fallFactorDelta 0.05, row 0 gets
                    // a fallFactor of 0.85 and row 3 gets 1.0.
                    var wave = waves.Count - 1 - rowIndex;
                    // pause grows by waveDelay for each wave, counted across all rows.
                    float pause = commonDelay + waveDelay * waveCounter;
                    float fallFactor = 1 - fallFactorDelta * wave;
                    var showDir = rowIndex % 2 == 0 ? 1 : -1;

                    // No copy of rowIndex is needed here, because the lambda captures only locals
                    // declared inside the loop body.
                    items.Add(new ActionScenarioItem(() =>
                    {
                        spawnPresetupMessageWave(movingDuration, pause, fallFactor, spawnWave, showDir);
                    }));

                    waveCounter++;
                    // Incremented once per wave, not per creep, so it ends equal to the total wave
                    // count.
                    allCreepsCount++;
                }
            }
            // The timer lasts commonDelay + waveDelay × wave count + movingDuration. For example,
            // commonDelay 1, waveDelay 0.3, 4 waves and movingDuration 2 give 4.2 seconds, which
            // is one waveDelay past the last wave's pause of 1.9 plus movingDuration.
            return
                    new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(new TimeWaiterScenarioItem(2.5f, true),
                                                                                       new CompositeItem(new Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario(items),
                                                                                                         new TimeWaiterScenarioItem(commonDelay + waveDelay * allCreepsCount + movingDuration)));
        }

        /// <summary>
        /// Entries equal to Undefind are skipped but keep their column index i. Creeps start with
        /// RunCreep and the base waveIndex, which advances once per wave. The creeps are not
        /// stored, so nothing here waits for them.
        /// </summary>
        private void spawnPresetupMessageWave(float movingDuration, float pause, float fallFactor, List<int> creeps, int showDir)
        {
            for (int i = 0; i < creeps.Count; i++)
            {
                var creepType = (CreepType)creeps[i];
                if (creepType == CreepType.Undefind) continue;
                var creep = creepPool.TakeSlot(creepType);
                creep.RunCreep(i,
                               waveIndex,
                               fallFactor,
                               onCreepStartFallCallback,
                               endCreepFallCallback,
                               onCreepEndLifeCallback,
                               getCreepMovingDelay(creep.CreepType, movingDuration),
                               pause,
                               getCreepMovingDuration(creep.CreepType, movingDuration),
                               new NormalizeCreepContentMover(),
                               showDir);
            }
            waveIndex++;
        }
    }
}
