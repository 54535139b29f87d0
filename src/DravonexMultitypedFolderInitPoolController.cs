/*
 * Multitype pool controller whose prefabs come from every .prefab file in one folder under
 * Assets/Resources, each keyed by its CollectionKey. The prefab map is built on first Items access
 * and then cached. Pool sizes cover every value of TKey, which must be an enum for Enum.GetValues
 * to work. Each size is DefaultSize unless getCustomPullSizes supplies one.
 */
using System.Collections.Generic;
using System.IO;
using DravonexFramework;
using UnityEngine;

public class DravonexMultitypedFolderInitPoolController<TSlot, TKey> : AbstractMultitypedPoolController<TSlot, TKey>
    where TSlot : MonoBehaviour, ICollectionKeyProvider<TKey>
{
    private Dictionary<TKey, TSlot> items;

    /// <summary>
    /// Folder relative to Assets/Resources. It is both scanned on disk and used as the prefix for
    /// Resources.Load paths.
    /// </summary>
    public string FolderPath = "ExampleFolder";
    public int DefaultSize = 10;

    public DravonexMultitypedFolderInitPoolController()
        : base(false) {
    }

    public Dictionary<TKey, TSlot> Items
    {
        get { return this.items ?? (this.items = this.generateItemsDictionary()); }
    }

    public void ReleaseSlot(TSlot slot) {
        this.ReleaseSlot(slot.CollectionKey, slot);
    }

    protected override Dictionary<TKey, TSlot> getPullPrefabs() {
        return this.Items;
    }

    protected override Dictionary<TKey, int> getPullSizes() {
        var customSizes = this.getCustomPullSizes();
        // Sizes are added for every enum value, including values that have no loaded prefab.
        var values = System.Enum.GetValues(typeof(TKey));
        foreach (var value in values) {
            if (!customSizes.ContainsKey((TKey) value)) {
                customSizes.Add((TKey) value, this.DefaultSize);
            }
        }
        return customSizes;
    }

    protected virtual Dictionary<TKey, int> getCustomPullSizes() {
        return new Dictionary<TKey, int>();

    }

    private Dictionary<TKey, TSlot> generateItemsDictionary() {
        // The folder is read with DirectoryInfo, relative to the process working directory, and
        // each file is then loaded through Resources by name.
        var directoryInfo = new DirectoryInfo($"Assets/Resources/{FolderPath}");
        if (!directoryInfo.Exists) {
            DebugController.LogError($"Error! DravonexMultitypedListInitPoolController<{typeof(TKey)},{typeof(TSlot)}>.generateObstaclesDictionary() - nullable init value", this.gameObject);
            return new Dictionary<TKey, TSlot>();
        }
        var prefabFiles = directoryInfo.GetFiles("*.prefab");
        
        var preobjects = new List<TSlot>();
        foreach (var prefabFile in prefabFiles) {
            // Resources paths leave out the extension, so file Rock.prefab in folder Obstacles
            // becomes Obstacles/Rock.
            var resourcePath = $"{FolderPath}/{Path.GetFileNameWithoutExtension(prefabFile.Name)}";
            var gameObject = Resources.Load(resourcePath) as GameObject;
            var item = gameObject.GetComponent<TSlot>();
            if (null != item) {
                preobjects.Add(item);
                DebugController.Log($"--------------------- DravonexMultitypedListInitPoolController<{typeof(TKey)},{typeof(TSlot)}>.generateObstaclesDictionary(): load item <{item.CollectionKey}>'{resourcePath}'");
            }
        }

        var retval = new Dictionary<TKey, TSlot>();
        foreach (var preobject in preobjects) {
            if (null == preobject) {
                DebugController.LogError($"Error! DravonexMultitypedListInitPoolController<{typeof(TKey)},{typeof(TSlot)}>.generateObstaclesDictionary() - nullable init value", this.gameObject);
                continue;
            }

            // A prefab whose key is already taken is logged and skipped, so the first file found
            // wins.
            if (retval.ContainsKey(preobject.CollectionKey)) {
                DebugController.LogError($"Error! AbstractMultitypedPoolController<{typeof(TKey)},{typeof(TSlot)}>.generateObstaclesDictionary() - dublicase key '{preobject.CollectionKey}'", this.gameObject);
                continue;
            }

            retval.Add(preobject.CollectionKey, preobject);
        }
        return retval;
    }
}
