/*
 * Keeps itself as the static Instance in Awake. For each RunThrower call it takes a thrower from
 * the pool, and it returns that thrower to the pool when the throw completes.
 */
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.ThrowerControllers
{
    public class ThrowersController: MonoBehaviour{ 
        public static ThrowersController Instance;
        [SerializeField]
        private CreepThrowerControllersPull creepThrowerControllersPull;
    
        private void Awake()
        {
            Instance = this;
        }

        private void onThrowerComplite(CreepThrowerController thrower)
        {
            creepThrowerControllersPull.ReleaseSlot(thrower);
        }

        public void RunThrower(Creep creep, int dir, float duration)
        {
            var thrower = creepThrowerControllersPull.TakeSlot();

            thrower.Throw(creep, dir, duration, onThrowerComplite);
        }
    }
}
