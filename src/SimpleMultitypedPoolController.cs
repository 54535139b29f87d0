/*
 * Multitype pools keyed by each slot's runtime Type instead of an explicit key. Taking by
 * TSlotImpl looks up typeof(TSlotImpl), and releasing looks up slot.GetType(). The list-init
 * subclass registers each prefab under its GetType(). As a result, a slot is found only when the
 * requested type is exactly the prefab's component type, not a base type of it.
 */
using System;
using System.Collections.Generic;
using DravonexFramework;
using UnityEngine;

public abstract class SimpleMultitypedPoolController<TSlot> : AbstractMultitypedPoolController<TSlot, Type>
    where TSlot : MonoBehaviour
{
    protected SimpleMultitypedPoolController() : base(false) {}

    public TSlotImpl TakeSlot<TSlotImpl>() where TSlotImpl:TSlot
    {
        var key = typeof(TSlotImpl);
        // The as cast yields null instead of throwing if the slot is not a TSlotImpl.
        return TakeSlot(key) as TSlotImpl;
    }

    public void ReleaseSlot<TSlotImpl>(TSlotImpl slot) where TSlotImpl : TSlot
    {
        // Uses the runtime type rather than TSlotImpl, so releasing through a base-typed reference
        // still reaches the right pool.
        var key = slot.GetType();
        this.ReleaseSlot(key, slot);
    }

    protected override void onAfterTake(Type u, TSlot slot)
    {
        base.onAfterTake(u, slot);
    }
}

public class SimpleMultitypedListInitPoolController<TSlot> : SimpleMultitypedPoolController<TSlot>
    where TSlot : MonoBehaviour
{
    public List<TSlot> InitItemsList;
    private Dictionary<Type, TSlot> items;

    public int DefaultSize = 10;

    public Dictionary<Type, TSlot> Items
    {
        get { return this.items ?? (this.items = this.generateItemsDictionary()); }
    }

    protected override Dictionary<Type, TSlot> getPullPrefabs() {
        return this.Items;
    }

    protected override Dictionary<Type, int> getPullSizes()
    {
        // Only types that have a prefab get a size, and DefaultSize fills any type
        // getCustomPullSizes leaves out.
        var customSizes = this.getCustomPullSizes();
        var prefabs = this.getPullPrefabs();
        foreach (var key in prefabs.Keys)
        {
            if (!customSizes.ContainsKey(key))
            {
                customSizes.Add(key, this.DefaultSize);
            }
        }

        return customSizes;
    }

    protected virtual Dictionary<Type, int> getCustomPullSizes()
    {
        return new Dictionary<Type, int>();
    }

    private Dictionary<Type, TSlot> generateItemsDictionary()
    {
        var retval = new Dictionary<Type, TSlot>();
        foreach (var preobject in this.InitItemsList)
        {
            if (null == preobject)
            {
                DebugController.LogError($"Error! SimpleMultitypedListInitPoolController<{typeof(TSlot)}>.generateItemsDictionary() - nullable init value", this.gameObject);
                continue;
            }

            // Keys are concrete component types, so two prefabs with the same component class
            // collide and the later one is skipped.
            var key = preobject.GetType();
            if (retval.ContainsKey(key))
            {
                DebugController.LogError($"Error! SimpleMultitypedListInitPoolController<{typeof(TSlot)}>.generateItemsDictionary() - dublicate key '{key}'", this.gameObject);
                continue;
            }

            retval.Add(key, preobject);
        }
        return retval;
    }
}
