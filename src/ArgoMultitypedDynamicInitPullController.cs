/*
 * Pools MonoBehaviour instances per prefab, keyed by the prefab's name, and registers a pool the
 * first time that prefab is taken, with DefaultPullSize slots unless RegisterPrefabType was called
 * earlier. Each created instance gets its pool key written into CollectionKey by onCreate, which
 * is how ReleaseSlot finds the pool an instance came from.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Collections;
using DravonexFramework;
using UnityEngine;


public class ArgoMultitypedDynamicInitPullController<T> : MonoBehaviour
        where T : MonoBehaviour, IChangeableCollectionKeyProvider<String>
{
    public GameObject InstancesContainer;//контейнер для объекта в сцене
    public int DefaultPullSize = 10;//количество объектов по умолчанию.

    protected Dictionary<String, T> prefabs = new Dictionary<String, T>();

    protected Dictionary<String, UnityObjectPool<T>> instancesPools = new Dictionary<String, UnityObjectPool<T>>();

    public bool IsPrefabTypeRegistered(T prefab)
    {
        // The key is the prefab's object name, so two different prefabs with the same name share
        // one registration, and the second one is ignored.
        return prefabs.ContainsKey(prefab.name);
    }

    public void RegisterPrefabType(T prefab, int pullSize)
    {
        var prefabKey = prefab.name;
        if (!IsPrefabTypeRegistered(prefab))
        {
            prefabs.Add(prefabKey, prefab);
            var pool = new UnityObjectPool<T>(prefab, InstancesContainer, pullSize);
            pool.OnAfterTake += onAfterTake;
            pool.OnBeforeRelease += onBeforeRelease;
            pool.OnAfterRelease += onAfterRelease;
            pool.OnBeforeDestroy += onBeforeDelete;
            // Only the create hook gets the key, through the captured prefabKey; it is attached
            // before GenerateSlots so the initial instances are tagged too.
            pool.OnSlotCreate += slot => onCreate(prefabKey, slot);
            pool.GenerateSlots(pullSize);
            instancesPools.Add(prefabKey, pool);
        }

    }

    public T TakeSlot(T prefab)
    {
        // Runs before the lazy registration, so on a prefab's first take it fires before that
        // prefab's pool exists.
        onBeforeTake(prefab.gameObject.name);

        if (!IsPrefabTypeRegistered(prefab))
        {
            RegisterPrefabType(prefab, DefaultPullSize);
        }

        return instancesPools[prefab.name].TakeSlot();
    }

    public void ReleaseSlot(T prefabInstance)
    {
        // Depends on the CollectionKey stamped by onCreate; if an override of onCreate doesn't
        // call base, this lookup fails.
        instancesPools[prefabInstance.CollectionKey].ReleaseSlot(prefabInstance);
    }

    public void Clear()
    {
        // Registrations are dropped as well, so the next TakeSlot for a prefab registers it again
        // at DefaultPullSize.
        onBeforePullClear();
        foreach (var pool in instancesPools.Values)
        {
            pool.Clear();
        }
        instancesPools.Clear();
        prefabs.Clear();
    }


    #region полиморфные методы

    protected virtual void onBeforePullClear()
    {
    }

    protected virtual void onCreate(String prefabKey, T slot)
    {
        slot.CollectionKey = prefabKey;

    }

    protected virtual void onBeforeTake(String prefabKey)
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
        // Moves the released instance back under InstancesContainer.
        slot.transform.parent = InstancesContainer.transform;
    }

    protected virtual void onBeforeDelete(T slot)
    {
    }

    #endregion

}
