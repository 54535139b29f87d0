using System.Collections.Generic;
using DravonexFramework;
using UnityEngine;

/// <summary>
/// Makes external subscenes from Resources prefabs named like the subscene: the instance lives
/// under the factory's object, its UIPanels are the subscene's panels and its root is the
/// subscene's controller object.
/// </summary>
public class ExternalSubsceneFactory : MonoBehaviour
{
    private Dictionary<string, GameObject> instances = new Dictionary<string, GameObject>();

    /// <summary>
    /// A name with no prefab gives an external subscene without panels or controllers, so it can
    /// still be registered and unloaded.
    /// </summary>
    public Subscene LoadExternalSubscene(string subsceneName)
    {
        GameObject prefab = Resources.Load(subsceneName) as GameObject;
        if (prefab == null)
        {
            DebugController.LogError("ExternalSubsceneFactory: no prefab for external subscene " + subsceneName);
            return new Subscene(subsceneName, new List<UIPanel>(), new List<GameObject>(), new List<PopupDeclaration>());
        }

        GameObject instance = (GameObject)Instantiate(prefab, transform);
        instance.name = subsceneName;
        instances[subsceneName] = instance;

        return new Subscene(subsceneName,
            new List<UIPanel>(instance.GetComponentsInChildren<UIPanel>(true)),
            new List<GameObject> { instance },
            new List<PopupDeclaration>());
    }

    public void UnloadExternalSubscene(string subsceneName)
    {
        GameObject instance;
        if (instances.TryGetValue(subsceneName, out instance))
        {
            instances.Remove(subsceneName);
            Destroy(instance);
        }
    }
}
