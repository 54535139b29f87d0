/*
 * Pools creeps and coins per CreepType on top of a typed pool base, with the count for each type
 * taken from getPullSizes. The class also keeps its own list of the creeps currently handed out,
 * so callers can visit or release them. New slots are parked at scale StartSize and local position
 * StartPosition. Taking a creep records it and gives any IDangerousCreep the first creep texture
 * of the current background style. Releasing a creep drops it from the list and resets its state
 * and neon. ForeachTaken and ReleaseAllCreeps loop over copies of the list, so the list may change
 * while they run.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Creeps.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene
{
    public class CreepsPoolController : DravonexMultitypedListInitPoolController<Creep, CreepType>
    {
        public Vector3 StartSize = new Vector3(32, 32, 32);
        public Vector3 StartPosition = new Vector3(0, 5000, 0);

        /// <summary>
        /// Holds what is out of the pool: onAfterTake adds each taken creep and onBeforeRelease
        /// removes it, so the order is the order of taking.
        /// </summary>
        private List<Creep> takenCreeps = new List<Creep>();

        public CreepsPoolController()
            : base(false)
        {
        }

        protected override void onSlotCreate(CreepType creepType, Creep creep)
        {
            base.onSlotCreate(creepType, creep);

            creep.transform.localScale = StartSize;
            creep.transform.localPosition = StartPosition;
        }

        protected override void onAfterTake(CreepType creepType, Creep creep)
        {
            takenCreeps.Add(creep);
            base.onAfterTake(creepType, creep);
            var dangerousCreep = creep as IDangerousCreep;
            if (dangerousCreep != null)
            {
                // Needs BackgroundStyleSingletone.CurrentStyle to be set and its CreepTexture list
                // to have at least one entry, because only index 0 is read.
                var texs = BackgroundStyleSingletone.Instance.CurrentStyle.CreepTexture;
                dangerousCreep.SetViewTexture(texs[0]);
            }
        }

        protected override void onBeforeRelease(CreepType creepType, Creep creep)
        {
            takenCreeps.Remove(creep);
            base.onBeforeRelease(creepType, creep);
            // Resets the creep and turns neon off on release, so the next take starts from a
            // neutral creep without further setup.
            creep.ResetCreep();
            creep.SetNeon(false, false);
        }

        protected override Dictionary<CreepType, int> getPullSizes()
        {
            // Pool count per type: for example 120 normal creeps are kept against 15 fast coins.
            return new Dictionary<CreepType, int>
                   {
                           {CreepType.CoinFast, 15},
                           {CreepType.CoinNormal, 25},
                           {CreepType.CreepFast, 15},
                           {CreepType.CreepNormal, 120}
                   };
        }

        /// <summary>
        /// Calls action on each taken creep in the order they were taken, and stops at the first
        /// call that returns false. It iterates a snapshot, so action may release creeps without
        /// breaking the loop.
        /// </summary>
        public void ForeachTaken(Func<Creep, bool> action)
        {
            List<Creep> items = new List<Creep>(takenCreeps);
            foreach (var creep in items)
            {
                if (!action(creep))
                {
                    return;
                }
            }
        }

        public void ReleaseAllCreeps()
        {
            // Walks a copy because onBeforeRelease removes each released creep from takenCreeps,
            // which would otherwise change the list during enumeration.
            var list = new List<Creep>(takenCreeps);
            foreach (var creep in list)
            {
                ReleaseSlot(creep);
            }
        }
    }
}
