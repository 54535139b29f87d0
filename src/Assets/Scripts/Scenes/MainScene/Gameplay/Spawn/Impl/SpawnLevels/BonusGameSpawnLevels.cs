/*
 * Supplies bonus-game waves from one hard-coded level and ignores the timing items and settings
 * passed to Reset. TakeWave serves waves from a queue and, when the queue is absent or used up,
 * refills it from a randomly taken level. takeLevel rebuilds the level list whenever it is null or
 * empty. Because the list holds only the bonus level, every refill replays the same wave order.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Levels;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnLevels


{

    public class BonusGameSpawnLevels : ISpawnLevels
    {
        private List<Level> levels;
        private Queue<Wave> waves;

        public BonusGameSpawnLevels()
        {

        }

        public void Reset(List<SpawnTimingItem> spawnTimingItems, SpawnLevelsSettings settings)
        {
            levels = loadLevels();
            // Clearing the queue makes the next TakeWave load a fresh level.
            waves = null;
        }

        public Wave TakeWave()
        {
            if (waves == null || waves.IsEmpty())
            {
                var level = takeLevel();
                // Copies the level's waves into a new queue, so dequeuing leaves the level itself
                // unchanged.
                waves = new Queue<Wave>(level.Waves);
                DebugController.Log(string.Format("BonusGameSpawnLevels.TakeWave() - load level '{0}' waves", level.Name));
            }
            return waves.Dequeue();
        }

        private Level takeLevel()
        {
            if (levels == null || levels.IsEmpty())
            {
                levels = loadLevels();
                // Checked again after the reload; a failure is only logged.
                if (levels == null || levels.IsEmpty())
                {
                    DebugController.LogError("Error! BonusGameSpawnLevels.takeLevel() -  Levels is NULL");
                }
                else
                {
                    DebugController.Log("BonusGameSpawnLevels.takeLevel() - reload levels");
                }
            }
            return levels.TakeRandomElement();
        }

        private List<Level> loadLevels()
        {
            // One level named bonus with 13 waves, all of CoinNormal. Four waves use
            // UserAction.None with 2, 2, 2 and 3 coins, four use Tap with 4 coins each, three use
            // Tap with 3 each, and two use None with 2 each, for 38 coins in all.
            return new List<Level>() { new Level("bonus",
            new List<Wave>()
            {
                new Wave(UserAction.None,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 2 } }),
                new Wave(UserAction.None,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 2 } }),
                new Wave(UserAction.None,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 2 } }),
                new Wave(UserAction.None,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 3 } }),

                new Wave(UserAction.Tap,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 4 } }),
                new Wave(UserAction.Tap,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 4 } }),
                new Wave(UserAction.Tap,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 4 } }),
                new Wave(UserAction.Tap,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 4 } }),

                new Wave(UserAction.Tap,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 3 } }),
                new Wave(UserAction.Tap,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 3 } }),
                new Wave(UserAction.Tap,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 3 } }),

                new Wave(UserAction.None,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 2 } }),
                new Wave(UserAction.None,new Dictionary<CreepType, int>()
                { { CreepType.CoinNormal, 2 } }),
            }, true) };
        }
    }
}
