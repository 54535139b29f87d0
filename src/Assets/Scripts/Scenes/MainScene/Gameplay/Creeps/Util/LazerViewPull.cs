/*
 * Pools laser views and tracks the ones currently taken, so callers can ask whether any taken
 * laser is firing and collect the colliders of those that are. A shot is built as a scenario that
 * moves a pooled laser to a creep's position, runs that laser's mark-then-shoot sequence and
 * returns the laser to the pool. Clear resets and returns every taken laser at once. The take and
 * release hooks keep the taken list in step with the pool.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Collections;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Creeps;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Util
{
    public class LazerViewPull : ArgoPoolController<LazerView>
    {
        private bool paused;

        private List<LazerView> takenLazers = new List<LazerView>();

        public LazerViewPull()
            : base(false)
        {
        }

        public override int GetInitialPoolSize()
        {
            return 5;
        }

        public bool Shoot
        {
            get
            {
                foreach (var lazer in takenLazers)
                {
                    if (lazer.Shoot)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public List<BoxCollider> GetLzersColliders()
        {
            List<BoxCollider> colliders = new List<BoxCollider>();

            foreach (var lazer in takenLazers)
            {
                if (lazer.Shoot)
                {
                    colliders.Add(lazer.LazerCollider);
                }
            }

            return colliders;
        }

        public SyncScenario GenerateShowLazerShotWithMarkScenario(Creep creep, float markDuraton = 0.5f, float shootDuration = 1)
        {
            // The slot is taken when the scenario is built, not when it runs, so a scenario that
            // never runs keeps its laser out of the pool.
            var lazer = TakeSlot();

            return new SyncScenario(new ISyncScenarioItem[] {

                new ActionScenarioItem(() =>
                {
                    lazer.transform.position = creep.transform.position;
                }),

                lazer.GenerateShowLazerShotWithMarkScenario(markDuraton, shootDuration),

                new ActionScenarioItem(() =>
                {
                    ReleaseSlot(lazer);
                })

            });
        }

        /// <summary>
        /// Pausing works by deactivating the pool's own GameObject, so true hides it and false
        /// shows it again.
        /// </summary>
        public void SetPause(bool state)
        {
            this.gameObject.SetActive(!state);
        }

        public void Clear()
        {
            // A copy is iterated so the loop is unaffected if releasing removes the laser from
            // takenLazers through onAfterRelease.
            List<LazerView> copy = new List<LazerView>(takenLazers);

            foreach (var lazer in copy)
            {
                lazer.Reset();

                ReleaseSlot(lazer);
            }

            // Emptied explicitly as well, so the list ends empty even if a release did not report
            // back.
            takenLazers.Clear();
        }

        protected override void onAfterTake(LazerView lazerView)
        {
            takenLazers.Add(lazerView);
        }

        protected override void onAfterRelease(LazerView lazerView)
        {
            takenLazers.Remove(lazerView);
        }
    }
}
