/*
 * Prepares a creep content GameObject and builds a SyncScenario for moving it from a fall
 * duration; PauseFactor is both read and written.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model
{
    public interface ICreepContentMover  
    {
        void PrepareCreepContent(GameObject creepContent);
        SyncScenario GenerateMoveScenario(GameObject creepContent, float creepFallDuration);

        float PauseFactor { get; set; }
    }
}
