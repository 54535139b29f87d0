/*
 * Moves a creep's content from a start offset of 2 units along local x back to the local origin
 * once a pause has passed, then reports completion. The scenario waits
 * creepFallDuration*PauseFactor, then eases the content in over a tenth of the fall with QuadOut.
 * With a fall of 3 and PauseFactor 0.5, that is a 1.5 wait and a 0.3 move.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model

{

    public class LeftCreepContentMover : ICreepContentMover
    {

        private System.Action onProcessComplite;

        public LeftCreepContentMover(System.Action onProcessComplite)
        {
            this.onProcessComplite = onProcessComplite;
        }

        public float PauseFactor { get;  set; }

        public Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario GenerateMoveScenario(GameObject creepContent, float creepFallDuration)
        {
            return new SyncScenario(new ISyncScenarioItem[]{
                    new TimeWaiterScenarioItem(creepFallDuration * PauseFactor,true),
                    new MoveTween(creepContent,new Vector3(0,0,0), creepFallDuration*0.1f, EaseType.QuadOut, TweenSpace.Local, TweenEndValueType.To),
                    new ActionScenarioItem(()=>
                    {
                        // Tells the owning controller the move is done, which removes the mover
                        // from ContentMovers.
                        onProcessComplite();
                    }),
                });
        }

        public void PrepareCreepContent(GameObject creepContent)
        {
            creepContent.transform.localPosition = new Vector3(2, 0, 0);
        }
    }
}
