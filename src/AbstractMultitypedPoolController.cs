/*
 * Keeps one object pool of MonoBehaviour slots for each key, built from the prefab and size maps
 * that a subclass returns from getPullPrefabs and getPullSizes. Init builds the pools once, logs
 * every key the two maps disagree on, and creates pools through createPool, which routes each
 * pool's lifecycle events to the virtual hooks along with that pool's key. TakeSlot and
 * ReleaseSlot find the pool by key and call Init first, so the pools still get built when
 * InitOnAwake is off. Clear destroys the pools and resets the state, so the next Init builds them
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Collections;
using UnityEngine;

public abstract class AbstractMultitypedPoolController<TSlot, TKey> : MonoBehaviour, ILogContext
        where TSlot : MonoBehaviour
{

    /// <summary>
    /// Every pool gets this as its container, and the default onAfterRelease moves released slots
    /// back under it, so it must be set before Init runs.
    /// </summary>
    public GameObject SlotsContainer;

    /// <summary>
    /// Changes active value and parent of slots when added to pool, otherwise changes layer of slots
    /// </summary>
    public bool ChangeItemsLayer = true;

    /// <summary>
    /// should call init manualy
    /// </summary>
    public bool InitOnAwake = true;

    protected Dictionary<TKey, TSlot> prefabs;
    protected Dictionary<TKey, UnityObjectPool<TSlot>> slotsPools;
    /// <summary>
    /// Set once by the subclass constructor and copied into the WithoutChangeActive of every pool
    /// that createPool builds.
    /// </summary>
    private readonly bool withoutChangeActive;

    /// <summary>
    /// The keys returned here are the slot types that can exist; if it returns null or an empty
    /// map, Init logs an error and builds no pools.
    /// </summary>
    protected abstract Dictionary<TKey, TSlot> getPullPrefabs();
    /// <summary>
    /// Init creates a pool for each key of this map, and createPool reads prefabs[key], so each key
    /// here must also be in the prefab map.
    /// </summary>
    protected abstract Dictionary<TKey, int> getPullSizes();

    protected AbstractMultitypedPoolController(bool withoutChangeActive = false)
    {
        this.withoutChangeActive = withoutChangeActive;
    }

    protected virtual void Awake()
    {
        if (InitOnAwake)
        {
            Init();
        }
    }

    public void Init()
    {
        // A non-null pool map means Init has already run, which lets TakeSlot and ReleaseSlot call
        // Init on every use without rebuilding anything.
        if (slotsPools != null) return;

        prefabs = getPullPrefabs();

        if (prefabs == null || prefabs.Count == 0)
        {
            DebugController.LogError("Init() - nullable implimentation: abstract method AbstractMultitypedPoolController.getPullPrefabs()");
            // Returning here leaves slotsPools null, so the next Init call tries again and
            // TakeSlot reports the key as unknown.
            return;
        }

        foreach (var key in prefabs.Keys)
        {
            // A null prefab is only logged and stays in the map.
            if (prefabs[key] == null)
            {
                DebugController.LogError("Init() - invalid implimentation : abstract method getPullPrefabs() - NULL value with key = " + key);
            }
        }

        var pullSizes = getPullSizes();

        foreach (var key in pullSizes.Keys)
        {
            if (!prefabs.Keys.Contains(key))
            {
                DebugController.LogError("Init() - getPullPrefabs() implimentation don't have " + typeof(TKey) + " = " + key);
            }
        }

        foreach (var key in prefabs.Keys)
        {
            if (!pullSizes.Keys.Contains(key))
            {
                DebugController.LogError("Init() - getPullSizes() implimentation don't have " + typeof(TKey) + " = " + key);
            }
        }

        slotsPools = new Dictionary<TKey, UnityObjectPool<TSlot>>();

        // Pools follow the size map: with prefabs {A, B} and sizes {A: 5}, only A gets a pool of 5
        // slots, B is logged, and TakeSlot(B) returns null.
        foreach (var key in pullSizes.Keys)
        {
            slotsPools.Add(key, createPool(key, pullSizes[key]));
        }

        if (slotsPools.Count == 0)
        {
            DebugController.LogWarning("Init() - pull is empty!");
        }

    }

    /// <summary>
    /// Needs Init to have run first, because it reads prefabs and slotsPools directly; keys that
    /// are still provided keep their existing pool even if their prefab or size has changed.
    /// </summary>
    public void ReInit()
    {
        var newPrefabs = getPullPrefabs();
        // The keys are copied to a list because entries are removed from prefabs during the loop.
        var keys = prefabs.Keys.ToList();

        foreach (var key in keys)
        {
            if (!newPrefabs.ContainsKey(key))
            {
                prefabs.Remove(key);
                slotsPools[key].Clear();
                slotsPools.Remove(key);
            }
        }

        var newSizes = getPullSizes();

        foreach (var key in newPrefabs.Keys)
        {
            // Here a new key with no size gets a pool of 1 slot, whereas Init skips such a key.
            var size = newSizes.ContainsKey(key) ? newSizes[key] : 1;

            if (!prefabs.ContainsKey(key))
            {
                prefabs.Add(key, newPrefabs[key]);
                slotsPools.Add(key, createPool(key, size));
            }
        }
    }

    public TSlot TakeSlot(TKey u)
    {
        // Lets the first take build the pools when InitOnAwake is false.
        Init();

        if (slotsPools == null || !slotsPools.ContainsKey(u))
        {
            DebugController.LogError("Error! AbstractMultitypedPoolController.TakeSlot<" + typeof(TKey) + ", " + typeof(TSlot) + ">(" + u + ") - unknown key");
            // Callers get null for an unknown key and must check for it.
            return null;
        }

        if (!slotsPools.ContainsKey(u))
        {
            DebugController.LogWarning("Error! " + gameObject.name + ".AbstractMultitypedPoolController<" + typeof(TSlot) + "," + typeof(TKey) + ">.TakeSlot() - unsupported key '" +
                      u + "'");
        }

        return slotsPools[u].TakeSlot();
    }

    public void ReleaseSlot(TKey u, TSlot slot)
    {
        Init();

        // The key must be the one the slot was taken with; a key with no pool makes the dictionary
        // indexer throw KeyNotFoundException.
        slotsPools[u].ReleaseSlot(slot);
    }

    public void Clear()
    {
        if (slotsPools == null)
        {
            return;
        }
        // The hook runs while the pools still exist, so an override can still reach them.
        onBeforePullClear();
        foreach (var pool in slotsPools.Values)
        {
            pool.Clear();
        }
        slotsPools.Clear();
        // Setting both maps to null lets the next Init rebuild everything from the abstract
        // providers.
        slotsPools = null;
        prefabs = null;
    }
    
    #region Polymorfic methods

    protected virtual void onAwake()
    {

    }

    protected virtual void onBeforePullClear()
    {
    }

    protected virtual void onSlotCreate(TKey u, TSlot slot)
    {

    }

    protected virtual void onAfterTake(TKey u, TSlot slot)
    {
    }

    protected virtual void onBeforeRelease(TKey u, TSlot slot)
    {

    }

    protected virtual void onAfterRelease(TKey u, TSlot slot)
    {
        // The default hook moves the slot under SlotsContainer, so an override that doesn't call
        // base leaves released slots wherever they were.
        slot.transform.parent = SlotsContainer.transform;
    }

    protected virtual void onBeforeDelete(TKey u, TSlot slot)
    {
    }

    #endregion

    private UnityObjectPool<TSlot> createPool(TKey key, int size)
    {
        // The size is passed both to the pool constructor and to GenerateSlots below.
        var pool = new UnityObjectPool<TSlot>(prefabs[key], SlotsContainer, size) { WithoutChangeActive = withoutChangeActive, ChangeItemsLayer = ChangeItemsLayer };
        // Each lambda captures the key, so the hooks know which pool a slot belongs to; the
        // handlers are attached before GenerateSlots, so onSlotCreate also sees the initial slots.
        pool.OnSlotCreate += slot => onSlotCreate(key, slot);
        pool.OnAfterTake += slot => onAfterTake(key, slot);
        pool.OnBeforeRelease += slot => onBeforeRelease(key, slot);
        pool.OnAfterRelease += slot => onAfterRelease(key, slot);
        pool.OnBeforeDestroy += slot => onBeforeDelete(key, slot);
        pool.GenerateSlots(size);
        return pool;
    }


}
