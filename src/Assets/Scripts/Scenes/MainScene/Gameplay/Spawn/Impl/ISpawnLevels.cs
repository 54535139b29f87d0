/*
 * Reset receives a SpawnTimingItem list and SpawnLevelsSettings; TakeWave returns a Wave on each
 * call.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming;
using Assets.Scripts.Scenes.MainScene.Levels;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl
{
    public interface ISpawnLevels
    {
        void Reset(List<SpawnTimingItem> spawnBlockItems, SpawnLevelsSettings settings);
        Wave TakeWave();
    }
}
