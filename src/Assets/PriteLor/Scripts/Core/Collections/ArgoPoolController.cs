/*
 * Wraps one UnityObjectPool for a single prefab as a component. Init creates the pool once, with
 * the size from GetInitialPoolSize, attaches the create, take and release hooks, and fills the
 * pool; TakeSlot and ReleaseSlot pass straight through to that pool.
 */
using DravonexFramework;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Collections;

namespace Assets.PriteLor.Scripts.Core.Collections
{
    public abstract class ArgoPoolController<T> : MonoBehaviour, ILogContext where T : MonoBehaviour
    {

        public T SlotPrefab;

        public GameObject SlotsContainer;

        /// <summary>
        /// Changes active value and parent of slots when added to pool, otherwise changes layer of slots
        /// </summary>
        public bool ChangeItemsLayer = true;

        /// <summary>
        /// should call init manualy
        /// </summary>
        public bool InitOnAwake = true;

        protected UnityObjectPool<T> slotsPool;
        private readonly bool withoutChangeActive;

        public abstract int GetInitialPoolSize();

        protected ArgoPoolController(bool withoutChangeActive = false)
        {
            this.withoutChangeActive = withoutChangeActive;
        }

        protected virtual void Awake()
        {
            // Without a prefab Awake skips Init, so the prefab can be assigned later and Init
            // called by hand.
            if (InitOnAwake && SlotPrefab != null)
            {
                Init();
            }
        }

        public void Init()
        {
            // The null check makes repeated Init calls do nothing after the first.
            if (slotsPool == null)
            {
                var poolSize = GetInitialPoolSize();
                slotsPool = new UnityObjectPool<T>(SlotPrefab, SlotsContainer, poolSize) { WithoutChangeActive = withoutChangeActive, ChangeItemsLayer = ChangeItemsLayer };
                slotsPool.OnSlotCreate += onSlotCreate;
                slotsPool.OnAfterTake += onAfterTake;
                slotsPool.OnBeforeRelease += onBeforeRelease;
                slotsPool.OnAfterRelease += onAfterRelease;
                // The slots are generated after the handlers are attached, so onSlotCreate sees
                // the initial slots too.
                slotsPool.GenerateSlots(poolSize);
            }
        }

        public T TakeSlot()
        {
            // Init is not called here, so taking a slot before Init has run throws
            // NullReferenceException.
            return slotsPool.TakeSlot();
        }

        public void ReleaseSlot(T slot)
        {
            slotsPool.ReleaseSlot(slot);
        }

        protected virtual void onSlotCreate(T slot)
        {
        }

        protected virtual void onAfterTake(T slot)
        {
        }

        protected virtual void onBeforeRelease(T slot)
        {
        }

        protected virtual void onAfterRelease(T slot)
        {
        }
    }
}
