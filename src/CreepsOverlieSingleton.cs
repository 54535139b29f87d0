/*
 * Provides the overlay prefab loaded from Prefabs/Common/OverlieRoot. It holds an object whose
 * active state serves as the all-colliders lock flag, a request-waiting indicator and the loading
 * widget. The proxy-collider, hand-cursor and orthographic getter members of IOverlieController
 * throw NotSupportedException. WaitingRequest returns a disposable waiter. A static counter shared
 * by all waiters keeps the indicator visible while any of them is still open, and each one holds
 * the indicator for at least half a second after it is created.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Tween;

/// <summary>
/// Implementing overlie controller for creeps.
/// </summary>
public class CreepsOverlieSingleton : PrefabSingleton<CreepsOverlieSingleton, CreepsOverlieSingleton.OverlieSingletonPrefabPath>, IOverlieController
{
    public class OverlieSingletonPrefabPath : IPrefabPath
    {
        public string GetPrefabPath()
        {
            return "Prefabs/Common/OverlieRoot";
        }
    }

    #region Non applicable methodss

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

    public void SetPerspectiveProxyCollider(GameObject source, params ProxyColliderActions[] actions)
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

    #endregion

    public CreepsLoadingWidget LoadingWidget;
    public GameObject ColliderLocker;
    public GameObject RequestWaiter;

    private Dictionary<int, OverlieProxyCollider> orthoGraphicProxyColliders = new Dictionary<int, OverlieProxyCollider>();

    protected override void Init(GameObject root)
    {
        // Both objects start hidden, so the overlay shows nothing until asked.
        ColliderLocker.SetActive(false);
        RequestWaiter.SetActive(false);
    }

    public void LockAllColliders()
    {
        // Locking and unlocking only toggle this object, and the lock query reads its state back.
        // The three methods therefore stay consistent only while nothing else changes its active
        // flag.
        ColliderLocker.SetActive(true);
    }

    public void UnlockAllColliders()
    {
        ColliderLocker.SetActive(false);
    }

    /// <summary>
    /// Shows the waiting request circle.
    /// </summary>
    /// <returns>The request.</returns>
    public IDisposable WaitingRequest()
    {
        // Creating the waiter shows the indicator straight away. The caller must Dispose it, for
        // example with a using block, to count it back down.
        return new requestWaiter();
    }

    public bool IsAllCollidersLocked()
    {
        // activeInHierarchy is false whenever a parent is inactive, even if the locker itself is
        // active.
        return ColliderLocker.activeInHierarchy;
    }

    /// <summary>
    /// Get loading widget.
    /// </summary>
    /// <returns>The loading widget.</returns>
    public ILoadingWidget GetLoadingWidget()
    {
        return LoadingWidget;
    }

    /// <summary>
    /// Waiting for request or like this.
    /// </summary>
    private class requestWaiter : IDisposable
    {
        /// <summary>
        /// Min time waiting request circle show
        /// </summary>
        private const double _MIN_WAITING_TIME = 0.5;
        /// <summary>
        /// This counter is static and shared by every waiter. It goes up by one in each constructor
        /// and down by one in each finished dispose coroutine.
        /// </summary>
        private static int _requestWaiterCounter;

        private bool isDisposed;
        private DateTime startTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreepsOverlieSingleton+requestWaiter"/> class.
        /// </summary>
        public requestWaiter()
        {
            _requestWaiterCounter++;

            // The start time uses wall-clock DateTime.Now, and the minimum display time is
            // measured from this moment.
            startTime = DateTime.Now;
            Instance.RequestWaiter.SetActive(true);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="CreepsOverlieSingleton+requestWaiter"/> class.
        /// </summary>
        ~requestWaiter()
        {
            Dispose();
        }

        /// <summary>
        /// Releases all resource used.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
                return;

            // The isDisposed flag makes a second Dispose call return early, so each waiter
            // decrements the counter only once.
            Instance.StartCoroutine(disposeCoroutine());
            isDisposed = true;
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        private IEnumerator disposeCoroutine()
        {
            var now = DateTime.Now;
            // If the waiter is disposed 0.2 seconds after creation, the coroutine waits the
            // remaining 0.3 seconds. If it is disposed at 0.8 seconds, there is no wait.
            if (now - startTime < TimeSpan.FromSeconds(_MIN_WAITING_TIME))
            {
                yield return new WaitForSeconds((float)(startTime.AddSeconds(_MIN_WAITING_TIME) - now).TotalSeconds);
            }

            _requestWaiterCounter--;

            // The indicator is hidden only when no waiter remains, so overlapping requests keep it
            // up until the last one finishes.
            if (_requestWaiterCounter <= 0)
                Instance.RequestWaiter.SetActive(false);
        }
    }
}
