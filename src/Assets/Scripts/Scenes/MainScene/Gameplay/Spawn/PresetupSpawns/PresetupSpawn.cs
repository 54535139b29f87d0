using System;
using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.PresetupSpawns
{
    /// <summary>
    /// Base of the scripted spawns (bosses, messages, waits). It holds the creep pool and the same
    /// creep callbacks as the normal waves, so scripted creeps free their lines, hit the barrier
    /// and end their life the same way.
    /// </summary>
    public abstract class PresetupSpawn
    {
        protected CreepsPoolController creepPool;
        protected int waveIndex;
        protected Action<Creep> onCreepStartFallCallback;
        protected Action<Creep> endCreepFallCallback;
        protected Action<Creep> onCreepEndLifeCallback;
        protected Func<CreepType, float, float> getCreepMovingDelay;

        protected PresetupSpawn(CreepsPoolController creepPool,
                                int waveIndex,
                                Action<Creep> onCreepStartFallCallback,
                                Action<Creep> endCreepFallCallback,
                                Action<Creep> onCreepEndLifeCallback,
                                Func<CreepType, float, float> getCreepMovingDelay)
        {
            this.creepPool = creepPool;
            this.waveIndex = waveIndex;
            this.onCreepStartFallCallback = onCreepStartFallCallback;
            this.endCreepFallCallback = endCreepFallCallback;
            this.onCreepEndLifeCallback = onCreepEndLifeCallback;
            this.getCreepMovingDelay = getCreepMovingDelay;
        }

        public abstract bool Playing { get; }

        public abstract void Pause();
        public abstract void UnPause();
        public abstract void Stop();

        /// <summary>
        /// Same speed rule as the normal waves: slow creeps don't move between lines, fast ones
        /// move in half the time.
        /// </summary>
        protected float getCreepMovingDuration(CreepType creepType, float movingDuration)
        {
            switch (CreepSpeedUtils.GetCreepSpeed(creepType))
            {
                case CreepSpeed.Slow:
                    return 0.0f;
                case CreepSpeed.Fast:
                    return movingDuration / 2.0f;
                default:
                    return movingDuration;
            }
        }

        /// <summary>
        /// Splits each row of ten lines into one wave of its even lines and one of its odd lines,
        /// since the barrier covers either all even or all odd lines and a wave on both could not
        /// be dodged. Each wave keeps the full row length with 0 (no creep) in the other lines;
        /// an empty half gives no wave.
        /// </summary>
        protected List<List<List<int>>> convertToWaves(List<List<int>> rows)
        {
            var waves = new List<List<List<int>>>();
            foreach (var row in rows)
            {
                var rowWaves = new List<List<int>>();
                for (int parity = 0; parity < 2; parity++)
                {
                    var wave = new List<int>();
                    bool empty = true;
                    for (int i = 0; i < row.Count; i++)
                    {
                        int cell = i % 2 == parity ? row[i] : (int)CreepType.Undefind;
                        if (cell != (int)CreepType.Undefind)
                            empty = false;
                        wave.Add(cell);
                    }
                    if (!empty)
                        rowWaves.Add(wave);
                }
                waves.Add(rowWaves);
            }
            return waves;
        }
    }
}
