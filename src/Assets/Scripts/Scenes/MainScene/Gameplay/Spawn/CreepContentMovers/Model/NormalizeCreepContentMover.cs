/*
 * Fallback mover for creeps with no linked neighbour. It resets content to the local origin and
 * returns an empty scenario, so no completion is reported and PauseFactor is unused.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using UnityEngine;
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model


{

    public class NormalizeCreepContentMover : ICreepContentMover
    {

        public float PauseFactor { get; set; }

        public Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario GenerateMoveScenario(GameObject creepContent, float creepFallDuration)
        {
            return new SyncScenario();
        }

        public void PrepareCreepContent(GameObject creepContent)
        {
            creepContent.transform.localPosition = new Vector3(0, 0, 0);
        }
    }
}
