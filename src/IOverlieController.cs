/*
 * Overlay controller that locks and unlocks all colliders and hands out a disposable waiting
 * request. It adds or removes orthographic proxy colliders and sets a perspective one, each with
 * allowed actions, and exposes the loading widget and hand cursors.
 */
using System;
using UnityEngine;

public interface IOverlieController
{
    void LockAllColliders();
    void UnlockAllColliders();
    IDisposable WaitingRequest();
    bool IsAllCollidersLocked();
    void AddOrthoGraphicProxyCollider(GameObject source, Bounds bounds, params ProxyColliderActions[] actions);
    bool RemoveOrthoGraphicProxyCollider(GameObject source);
    void SetPerspectiveProxyCollider(GameObject source, Bounds bounds, params ProxyColliderActions[] actions);
    ILoadingWidget GetLoadingWidget();
    HandCursor GetOrthoGraphicHandCursor();
    HandCursor GetPerspectiveHandCursor();
    GameObject GetOrthoGraphicCC();
}
