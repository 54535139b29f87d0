using System;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

/// <summary>
/// The framework's default overlie controller: a covering collider that blocks input and a busy
/// indicator shown while requests are waited on. It has no proxy colliders, hand cursors or CC
/// object; those calls throw.
/// </summary>
public class OverlieSingleton : PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>, IOverlieController
{
    /// <summary>
    /// Resource path of the prefab this singleton is created from.
    /// </summary>
    public class OverlieSingletonPrefabPath : IPrefabPath
    {
        public string GetPrefabPath()
        {
            return "Prefabs/Common/OverlieRoot";
        }
    }

    public GameObject LoadingWidget;
    public GameObject ColliderLocker;
    public GameObject RequestWaiter;

    private int waitingRequests;

    /// <summary>
    /// The input blocker and busy indicator start hidden.
    /// </summary>
    protected override void Init(GameObject root)
    {
        ColliderLocker.SetActive(false);
        RequestWaiter.SetActive(false);
    }

    public void LockAllColliders()
    {
        ColliderLocker.SetActive(true);
    }

    public void UnlockAllColliders()
    {
        ColliderLocker.SetActive(false);
    }

    public bool IsAllCollidersLocked()
    {
        return ColliderLocker.activeInHierarchy;
    }

    /// <summary>
    /// Shows the busy indicator until the returned object is disposed. Overlapping requests keep
    /// it shown until the last one is disposed.
    /// </summary>
    public IDisposable WaitingRequest()
    {
        return new requestWaiter(this);
    }

    public ILoadingWidget GetLoadingWidget()
    {
        return LoadingWidget.GetComponent(typeof(ILoadingWidget)) as ILoadingWidget;
    }

    public void AddOrthoGraphicProxyCollider(GameObject source, Bounds bounds, params ProxyColliderActions[] actions)
    {
        throw new NotSupportedException();
    }

    public bool RemoveOrthoGraphicProxyCollider(GameObject source)
    {
        throw new NotSupportedException();
    }

    public void SetPerspectiveProxyCollider(GameObject source, Bounds bounds, params ProxyColliderActions[] actions)
    {
        throw new NotSupportedException();
    }

    public HandCursor GetOrthoGraphicHandCursor()
    {
        throw new NotSupportedException();
    }

    public HandCursor GetPerspectiveHandCursor()
    {
        throw new NotSupportedException();
    }

    public GameObject GetOrthoGraphicCC()
    {
        throw new NotSupportedException();
    }

    private class requestWaiter : IDisposable
    {
        private readonly OverlieSingleton overlie;
        private bool isDisposed;

        public requestWaiter(OverlieSingleton overlie)
        {
            this.overlie = overlie;
            overlie.waitingRequests++;
            overlie.RequestWaiter.SetActive(true);
        }

        public void Dispose()
        {
            if (isDisposed)
                return;

            isDisposed = true;
            overlie.waitingRequests--;
            if (overlie.waitingRequests == 0)
                overlie.RequestWaiter.SetActive(false);
        }
    }
}
