using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

/// <summary>
/// Finds objects by a tag component (FirstPlaneMenuObjectTag, BgPlaneUIObjectTag...) placed on
/// them in the scene.
/// </summary>
public static class ArgoTagManager
{
    /// <summary>
    /// Fades every object that carries the tag T in (visible) or out over the duration. The
    /// returned coroutine ends when the fade has.
    /// </summary>
    public static Coroutine ChangeVisibilityForObjectsWithTag<T>(bool visible, float duration) where T : Component
    {
        var targets = new List<GameObject>();
        foreach (T tag in Object.FindObjectsOfType<T>())
        {
            targets.Add(tag.gameObject);
        }

        return Singleton<SyncCode>.Instance.WaitOperations(AlphaTween.Play(targets, visible ? 1f : 0f, duration));
    }
}
