/*
 * Mirror of LeftCreepContentMover: content starts 2 units toward negative local x and returns to
 * the origin after waiting creepFallDuration*PauseFactor, easing in over a tenth of the fall with
 * QuadOut. With a fall of 4 and PauseFactor 0.25, the wait is 1 and the move is 0.4.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;
namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers.Model

{

    public class RightCreepContentMover : ICreepContentMover
    {

        private System.Action onProcessComplite;

        public RightCreepContentMover(System.Action onProcessComplite)
        {
            this.onProcessComplite = onProcessComplite;
        }

        public float PauseFactor { get; set; }

        public Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario.SyncScenario GenerateMoveScenario(GameObject creepContent, float creepFallDuration)
        {
            return new SyncScenario(new ISyncScenarioItem[]{
                    new TimeWaiterScenarioItem(creepFallDuration * PauseFactor,true),
                    new MoveTween(creepContent,new Vector3(0,0,0), creepFallDuration*0.1f, EaseType.QuadOut, TweenSpace.Local, TweenEndValueType.To),
                    new ActionScenarioItem(()=>
                    {
                        // Reports completion to the controller that created this mover.
                        onProcessComplite();
                    }),
                });
        }

        public void PrepareCreepContent(GameObject creepContent)
        {
            creepContent.transform.localPosition = new Vector3(-2, 0, 0);
        }
    }
}
