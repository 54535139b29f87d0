/*
 * Builds a key-to-item dictionary from InitItemsList the first time Items is read and caches it,
 * so later edits to the list are not picked up. Null items and items with a duplicate
 * CollectionKey are logged and skipped.
 */
using System.Collections.Generic;
using DravonexFramework;
using UnityEngine;

public class DictionaryController<U, T> : MonoBehaviour where T : MonoBehaviour, ICollectionKeyProvider<U>
{
    public List<T> InitItemsList;
    Dictionary<U, T> items;

    // котнроллер, который хранит в себе набор объектов по ключам полученных от инициализатора

    public Dictionary<U, T> Items
    {
        get
        {
            // Built lazily on first read and then reused.
            if (items == null)
            {
                items = generateItemsDictionary();
            }
            return items;
        }
    }

    Dictionary<U, T> generateItemsDictionary()
    {
        Dictionary<U, T> items = new Dictionary<U, T>();
        // A null InitItemsList makes this foreach throw NullReferenceException.
        foreach (T item in InitItemsList)
        {
            if (null == item)
            {
                DebugController.LogError("Error! DictionaryController<" + typeof(U) + "," + typeof(T) + ">.generateObstaclesDictionary() - nullable init value", gameObject);
                continue;
            }
            // The first item with a given key is kept and later duplicates are dropped.
            if (items.ContainsKey(item.CollectionKey))
            {
                DebugController.LogError("Error! DictionaryController<" + typeof(U) + "," + typeof(T) + ">.generateObstaclesDictionary() - dublicase key '" + item.CollectionKey + "'", gameObject);
                continue;
            }
            items.Add(item.CollectionKey, item);
        }
        return items;
    }
}
