/*
 * Serializable description of a subscene: its name, UI panels, controller objects and popup
 * declarations, plus an active flag and a flag telling whether it came from the four-argument
 * constructor. The lifecycle hooks run the ISubsceneLifecycle implementations found on the
 * controllers one after another, and the list of those implementations is filled at construction
 * or on first use.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Helpers;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using UnityEngine;

[System.Serializable]
public class Subscene
{
    public string SubsceneName;
    public List<UIPanel> Objects;
    public List<GameObject> Controllers;
    public List<PopupDeclaration> Popups;

    /// <summary>
    /// Changed only through SetActive; the class itself never sets it.
    /// </summary>
    private bool Active;
    private bool External;

    private List<ISubsceneLifecycle> lifecycleControllers = new List<ISubsceneLifecycle>();

    /// <summary>
    /// The parameterless path marks the subscene as local. If Controllers is not yet filled when this
    /// runs, lifecycle controllers are collected when a hook first runs.
    /// </summary>
    public Subscene()
    {
        init(false);
    }
    
    /// <summary>
    /// Marks the subscene external and collects its lifecycle controllers straight away.
    /// </summary>
    public Subscene(string subsceneName, List<UIPanel> objects, List<GameObject> controllers, List<PopupDeclaration> popups)
    {
        SubsceneName = subsceneName;
        Objects = objects;
        Controllers = controllers;
        Popups = popups;

        init(true);
    }

    /// <summary>
    /// Each controller's coroutine is started on SyncCode and awaited before the next, so
    /// controllers run in list order, one at a time.
    /// </summary>
    public virtual IEnumerator onBeforeShow()
    {
        foreach (ISubsceneLifecycle lifecycleController in getLifecycleControllers())
        {
            yield return SyncCode.Instance.StartCoroutine(lifecycleController.onBeforeShow());
        }
    }

    public virtual IEnumerator onAfterShow()
    {
        foreach (ISubsceneLifecycle lifecycleController in getLifecycleControllers())
        {
            yield return SyncCode.Instance.StartCoroutine(lifecycleController.onAfterShow());
        }
    }

    public virtual IEnumerator onBeforeHide()
    {
        foreach (ISubsceneLifecycle lifecycleController in getLifecycleControllers())
        {
            yield return SyncCode.Instance.StartCoroutine(lifecycleController.onBeforeHide());
        }
    }

    public virtual IEnumerator onAfterHide()
    {
        foreach (ISubsceneLifecycle lifecycleController in getLifecycleControllers())
        {
            yield return SyncCode.Instance.StartCoroutine(lifecycleController.onAfterHide());
        }
    }

    public bool IsActive()
    {
        return Active;
    }

    public void SetActive(bool status)
    {
        Active = status;
    }

    public bool IsExternal()
    {
        return External;
    }

    private void init(bool external)
    {
        External = external;

        if (Controllers != null && Controllers.Count > 0)
        {
            lifecycleControllers = InterfaceUtils.GetInterfaces<ISubsceneLifecycle>(Controllers, false);
        }
    }

    private List<ISubsceneLifecycle> getLifecycleControllers()
    {
        // The list is collected again whenever it is empty, so controllers with no
        // ISubsceneLifecycle implementation are searched on every hook call.
        if (lifecycleControllers.Count == 0 && Controllers != null && Controllers.Count > 0)
        {
            lifecycleControllers = InterfaceUtils.GetInterfaces<ISubsceneLifecycle>(Controllers, false);
        }
        return lifecycleControllers;
    }
}
