/*
 * Pool of MonoBehaviour clones of one prefab, placed under a container object. New clones start
 * inactive and get a unique numeric name suffix. Taking a slot activates it and releasing
 * deactivates it, unless WithoutChangeActive is set. Destroying a slot also destroys its
 * GameObject.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.Helpers;
using Assets.PriteLor.Scripts.Core.Helpers;
using DravonexFramework;
using UnityEngine;
using Assets.PriteLor.Scripts.Core.Collections;

namespace Assets.DravonexFramework.Scripts.Core.Collections {
    public class UnityObjectPool<T> : AbstractPool<T> where T : MonoBehaviour {
        public Boolean ChangeItemsLayer;

        /// <summary>
        /// When true, the pool never changes the active state of slot objects, so callers must
        /// manage it.
        /// </summary>
        public Boolean WithoutChangeActive;

        private readonly T slotPrefab;

        private readonly GameObject container;

        /// <summary>
        /// Counter appended to clone names: the first clone becomes name_0 and the next name_1. It
        /// advances only when a clone is created.
        /// </summary>
        private Int64 nextId;

        public UnityObjectPool(T slotPrefab, GameObject container, Int32 additinalSize = 1) : base(additinalSize) {
            this.slotPrefab = slotPrefab;
            this.container = container;
        }

        protected override void onAfterTake(T slot) {
            if (!WithoutChangeActive) slot.gameObject.SetActive(true);
            base.onAfterTake(slot);
        }

        protected override void onBeforeRelease(T slot) {
            base.onBeforeRelease(slot);
            if (!WithoutChangeActive) slot.gameObject.SetActive(false);
        }

        protected override T createSlot() {
            var slot = PrefabHelper.Instantiate<T>(slotPrefab, container, ChangeItemsLayer);
            // A failed instantiation is logged and null goes back to the base pool without using
            // an id.
            if (null == slot) {
                DebugController.LogError(this, "Could not create slot");
                return null;
            }

            if (!WithoutChangeActive) slot.gameObject.SetActive(false);

            slot.name = $"{slot.name}_{nextId}";

            nextId++;

            return slot;
        }

        protected override void destroySlot(T slot) {
            base.destroySlot(slot);
            UnityEngine.Object.Destroy(slot.gameObject);
        }
    }
}
