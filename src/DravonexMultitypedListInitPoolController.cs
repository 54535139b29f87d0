/*
 * Multitype pool controller fed from a public list of prefabs, each keyed by its CollectionKey.
 * The map is built once, on first Items access. Pool sizes cover only keys that have a prefab,
 * using DefaultSize unless getCustomPullSizes supplies a value.
 */
using System.Collections.Generic;
using DravonexFramework;
using UnityEngine;

public class DravonexMultitypedListInitPoolController<TSlot, TKey> : AbstractMultitypedPoolController<TSlot, TKey>
    where TSlot : MonoBehaviour, ICollectionKeyProvider<TKey>
{
    public List<TSlot> InitItemsList;
    private Dictionary<TKey, TSlot> items;

    public int DefaultSize = 10;

    public DravonexMultitypedListInitPoolController(bool withoutChangeActive = false)
        : base(withoutChangeActive) {
    }

    public Dictionary<TKey, TSlot> Items
    {
        get { return this.items ?? (this.items = this.generateItemsDictionary()); }
    }

    /// <summary>
    /// Release shortcut that reads the key from the slot itself, so the slot's CollectionKey must
    /// match the key it was taken under.
    /// </summary>
    public void ReleaseSlot(TSlot slot) {
        this.ReleaseSlot(slot.CollectionKey, slot);
    }

    protected override Dictionary<TKey, TSlot> getPullPrefabs() {
        return this.Items;
    }

    protected override Dictionary<TKey, int> getPullSizes() {
        var customSizes = this.getCustomPullSizes();
        var prefabs = this.getPullPrefabs();
        foreach (var key in prefabs.Keys) {
            if (!customSizes.ContainsKey(key)) {
                customSizes.Add(key, this.DefaultSize);
            }
        }
        return customSizes;
    }

    /// <summary>
    /// Override to set per-key sizes. The returned dictionary is filled in and handed back, so
    /// return a fresh instance on each call.
    /// </summary>
    protected virtual Dictionary<TKey, int> getCustomPullSizes() {
        return new Dictionary<TKey, int>();

    }

    private Dictionary<TKey, TSlot> generateItemsDictionary() {
        var retval = new Dictionary<TKey, TSlot>();
        foreach (var preobject in this.InitItemsList) {
            if (null == preobject) {
                DebugController.LogError($"Error! DravonexMultitypedListInitPoolController<{typeof(TKey)},{typeof(TSlot)}>.generateObstaclesDictionary() - nullable init value", this.gameObject);
                continue;
            }

            // Duplicate keys are logged and skipped, keeping the first prefab in list order.
            if (retval.ContainsKey(preobject.CollectionKey)) {
                DebugController.LogError($"Error! AbstractMultitypedPoolController<{typeof(TKey)},{typeof(TSlot)}>.generateObstaclesDictionary() - dublicase key '{preobject.CollectionKey}'", this.gameObject);
                continue;
            }

            retval.Add(preobject.CollectionKey, preobject);
        }
        return retval;
    }
}
