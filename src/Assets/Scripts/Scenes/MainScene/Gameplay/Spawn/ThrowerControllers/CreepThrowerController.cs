/*
 * A pooled thrower that plays one throw animation next to a creep and then reports back through a
 * callback, so its owner can return it to the pool. Throw puts the barrier skin on the side given
 * by dir and jumps to the creep's content. It then makes two linear shifts of 1000 units in the
 * dir direction, each lasting the given duration. Awake sets the skin type to Shreder.
 */
using System;
using Assets.PriteLor.Scripts.Core.Collections;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.ThrowerControllers {
    public class CreepThrowerController: MonoBehaviour { 
        [SerializeField]
        private BarierSkinProvider barierSkinProvider;
        /// <summary>
        /// Holds the last scenario run. It is handed back to RunScenarioInstance on each throw.
        /// </summary>
        private SyncScenario lifeScenario;

        private void Awake()
        {
            barierSkinProvider.SkinType = SkinType.Shreder;
        }

        public void Throw(Creep creep, int dir, float duration, Action<CreepThrowerController> complite)
        {
            // If the previous throw is still running, the callback is called for it before the
            // scenario starts again.
            if (lifeScenario != null && !lifeScenario.IsComplete())
                complite(this);

            // The skin sits at x 64 when dir is positive and at x -64 otherwise, with y 128 in
            // both cases.
            this.barierSkinProvider.transform.localPosition = dir > 0 ? new Vector3(64,128,0) : new Vector3(-64, 128, 0);

            // The first tween's target is the creep's position plus its content offset, moved 64
            // units against dir. With dir 1 that point is 64 to the left, and the two shifts then
            // add 2000 in x over twice the duration.
            lifeScenario = SyncCode.RunScenarioInstance(lifeScenario, () => new SyncScenario(
                new MoveTween(gameObject, creep.transform.localPosition + creep.Content.transform.localPosition + new Vector3(64,0,0) * (-dir), TweenSpace.Local, TweenEndValueType.To),
                new MoveTween(gameObject, new Vector3(1000 * dir, 0), duration, EaseType.Linear, TweenSpace.Local, TweenEndValueType.Shift),
                new MoveTween(gameObject, new Vector3(1000 * dir, 0), duration, EaseType.Linear, TweenSpace.Local, TweenEndValueType.Shift),
                new ActionScenarioItem(() =>
                {
                    complite(this);
                })
            ));
        }
    }

    public class CreepThrowerControllersPull : ArgoPoolController<CreepThrowerController>
    {
         
        public CreepThrowerControllersPull() : base(false)
        {
        }

        public override int GetInitialPoolSize()
        {
            // The pool is created with 10 throwers.
            return 10;
        }
    }
}
