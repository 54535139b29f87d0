/*
 * Pool of CreepContentMoverController instances for ContentMovers, built on ArgoPoolController
 * with false passed to its base and an initial size of 10.
 */
using Assets.PriteLor.Scripts.Core.Collections;
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers

{

    public class CreepContentMoversPull : ArgoPoolController<CreepContentMoverController>
    { 
    
        public CreepContentMoversPull() : base(false)
        {
            
        }

        public override int GetInitialPoolSize()
        {
            return 10;
        }
    }
}
