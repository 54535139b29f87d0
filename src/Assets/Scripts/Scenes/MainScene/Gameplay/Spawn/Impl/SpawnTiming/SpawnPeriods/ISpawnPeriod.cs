/*
 * A period exposes Cooldown, Duration, ExpiredFactor and Expired, with Update taking a delta time
 * and a Reset.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.Impl.SpawnTiming.SpawnPeriods
{
    public interface ISpawnPeriod
    {
        float Cooldown { get; }
        float Duration { get; }

        float ExpiredFactor { get; }
        bool Expired { get; }

        void Update(float deltaTime);
        void Reset();
    }
}
