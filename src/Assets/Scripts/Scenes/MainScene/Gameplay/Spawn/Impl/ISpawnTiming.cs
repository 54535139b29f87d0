/*
 * Load takes ISpawnPeriod entries and returns a SpawnTimingItem list; Update reports spawns
 * through a callback taking a float, alongside IsExpired and Reset.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming.SpawnPeriods;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl
{
    public interface ISpawnTiming
    {
        List<SpawnTimingItem> Load(IList<ISpawnPeriod> periods);

        void Update(Action<float> spawnCallback);
        bool IsExpired();
        void Reset();
    }
}
