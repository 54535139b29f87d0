/*
 * Singleton registry of subscenes keyed by name that swaps sets of subscenes in and out and drives
 * their visibility. LoadSubscenes first drops every local subscene and any external one not named
 * again, then registers the given local ones with hidden panels, loads newly named external ones
 * through ExternalSubsceneFactory, loads the popups of all registered subscenes and sends the LOAD
 * event to their controllers. UpdateView maps each action type either to an animated show or fade
 * that runs the lifecycle hooks around an alpha tween, or to an instant enable or disable.
 * Controllers are the components on a subscene's Controllers objects that implement
 * ISubsceneObjectController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SubsceneManager.Events;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders.Base;
using UnityEngine;

public class SubsceneManager : Singleton<SubsceneManager>
{
    /// <summary>
    /// Assigned in Init as a component on the singleton's root object; every external load and
    /// unload goes through it.
    /// </summary>
    public ExternalSubsceneFactory ExternalSubsceneFactory;

    /// <summary>
    /// Holds local and external subscenes together; a registered name is not replaced by a later
    /// load of the same name until it is removed.
    /// </summary>
    private Dictionary<string, Subscene> Subscenes = new Dictionary<string, Subscene>();

    protected SubsceneManager()
    {
    }

    protected override void Init(GameObject root)
    {
        ExternalSubsceneFactory = root.AddComponent<ExternalSubsceneFactory>();
    }

    /// <summary>
    /// With no names kept, every subscene is removed and every external one is unloaded through the
    /// factory.
    /// </summary>
    public void UnloadSubscenes()
    {
        unloadUnusedSubscenes(new string[0]);
    }

    public void LoadSubscenes(List<Subscene> subscenes, List<string> externalSubscenesNames)
    {
        LoadSubscenes(subscenes, externalSubscenesNames.ToArray());
    }

    public void LoadSubscenes(List<Subscene> subscenes, params string[] externalSubscenesNames)
    {
        // Unloading runs first so the previous local entries are gone before the new list is
        // added, and kept external ones are not loaded twice.
        unloadUnusedSubscenes(externalSubscenesNames);

        loadLocalSubscenes(subscenes);
        loadExternalSubscenes(externalSubscenesNames);

        log();

        // Popups are gathered after both kinds of subscene are registered, so external ones
        // contribute theirs too.
        loadPopups();

        fireLoadEvent();
    }
    
    /// <summary>
    /// A time of 0.3 is used when none is given; for show and fade a null time sets alpha at once
    /// instead of tweening.
    /// </summary>
    public Coroutine UpdateView(SubsceneViewActionType actionType, params string[] subscenesNames)
    {
        return StartCoroutine(updateView(actionType, 0.3f, null, subscenesNames));
    }

    public Coroutine UpdateView(SubsceneViewActionType actionType, Callback callback, params string[] subscenesNames)
    {
        return StartCoroutine(updateView(actionType, 0.3f, callback, subscenesNames));
    }

    public Coroutine UpdateView(SubsceneViewActionType actionType, float? time, params string[] subscenesNames)
    {
        return StartCoroutine(updateView(actionType, time, null, subscenesNames));
    }
    
    public Coroutine UpdateView(SubsceneViewActionType actionType, float? time, Callback callback, params string[] subscenesNames)
    {
        return StartCoroutine(updateView(actionType, time, callback, subscenesNames));
    }

    public Coroutine UpdateView(float? deltaTime, SubsceneViewActionType actionType, float? time, Callback callback, params string[] subscenesNames)
    {
        return StartCoroutine(updateView(actionType, time, callback, subscenesNames));
    }

    private IEnumerator updateView(SubsceneViewActionType actionType, float? time, Callback callback, params string[] subscenes)
    {
        // Only show and fade wait on hooks and tweens; the enable and disable branches finish
        // within this frame.
        if (actionType == SubsceneViewActionType.SHOW || actionType == SubsceneViewActionType.FADE)
        {
            yield return StartCoroutine(doShowFadeViewAction(actionType, time, callback, subscenes));
        } else if (actionType == SubsceneViewActionType.ENABLE || actionType == SubsceneViewActionType.DISABLE)
        {
            doEnableDisableViewAction(actionType, callback, subscenes);
        }
        else if (actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT || actionType == SubsceneViewActionType.DISABLE_ALL_EXCEPT)
        {
            // With A, B and C registered and names {A}: B and C are enabled and A is left as it
            // is.
            doEnableDisableViewAction(actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT ? SubsceneViewActionType.ENABLE : SubsceneViewActionType.DISABLE, callback, getExceptScenes(subscenes));
        }
        else if (actionType == SubsceneViewActionType.ENABLE_OTHERWISE_DISABLE || actionType == SubsceneViewActionType.DISABLE_OTHERWISE_ENABLE)
        {
            // With A, B and C registered and names {A}: A is enabled, B and C are disabled, and
            // the callback runs once per call, so twice here.
            doEnableDisableViewAction(actionType == SubsceneViewActionType.ENABLE_OTHERWISE_DISABLE ? SubsceneViewActionType.ENABLE : SubsceneViewActionType.DISABLE, callback, subscenes);
            doEnableDisableViewAction(actionType == SubsceneViewActionType.ENABLE_OTHERWISE_DISABLE ? SubsceneViewActionType.DISABLE : SubsceneViewActionType.ENABLE, callback, getExceptScenes(subscenes));
        }
        else if (actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE || actionType == SubsceneViewActionType.DISABLE_ALL_EXCEPT_OTHERWISE_ENABLE)
        {
            // The named subscenes get the opposite of the action's first word: with names {A},
            // ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE disables A and enables B and C.
            doEnableDisableViewAction(actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE ? SubsceneViewActionType.DISABLE : SubsceneViewActionType.ENABLE, callback, subscenes);
            doEnableDisableViewAction(actionType == SubsceneViewActionType.ENABLE_ALL_EXCEPT_OTHERWISE_DISABLE ? SubsceneViewActionType.ENABLE : SubsceneViewActionType.DISABLE, callback, getExceptScenes(subscenes));
        }
        // Waits one frame, so the returned Coroutine ends at least a frame after the action.
        yield return null;
    }

    private IEnumerator doShowFadeViewAction(SubsceneViewActionType actionType, float? time, Callback callback, params string[] subscenesNames)
    {
        // With no names nothing happens and the callback is not invoked.
        if (subscenesNames.Length == 0)
        {
            yield break;
        }

        // The active flag changes before any hook runs, so IsSubsceneActive already reports the
        // new state inside the hooks.
        setSubscenesActiveState(actionType == SubsceneViewActionType.SHOW, subscenesNames);
        
        // Unknown names contribute no panels but are still included in the lifecycle event raised
        // at the end.
        List<GameObject> targetPanels = getPanels(subscenesNames);

        if (actionType == SubsceneViewActionType.SHOW)
        {
            UIAudioPlayer.Instance.PlaySound("SHOW_SUBSCENE");

            foreach (string subscenesName in subscenesNames)
            {
                // Hooks run per subscene in the order of the names, each awaited before the next.
                if (Subscenes.ContainsKey(subscenesName)) {
                    yield return StartCoroutine(Subscenes[subscenesName].onBeforeShow());
                }
            }

            foreach (GameObject panel in targetPanels)
            {
                // Panels are activated before the tween so the rise of alpha to 1 is visible.
                panel.SetActive(true);
            }

            // The callback is handed only to AlphaTween.Play, so with a null time or no panels
            // nothing here invokes it.
            if (targetPanels.Count > 0)
            {
                if (time != null)
                {
                    yield return SyncCode.Instance.WaitOperations(AlphaTween.Play(targetPanels, 1f, (float)time, EaseType.Linear, TweenEndValueType.To, callback));
                }
                else
                {
                    // Without a time, alpha jumps to 1 by writing every alpha value provider of
                    // the panels directly.
                    foreach (IValueProvider<float> valueProvider in ValueProviderBuilder.Instance.GetProviders<float>(TweenType.Alpha, targetPanels))
                    {
                        valueProvider.Value = 1f;
                    }
                }
                
            }

            foreach (string subscenesName in subscenesNames)
            {
                if (Subscenes.ContainsKey(subscenesName))
                {
                    yield return StartCoroutine(Subscenes[subscenesName].onAfterShow());
                }
            }

            // Raised after all onAfterShow hooks finish, with every requested name, unknown ones
            // included.
            GlobalEventManager.Instance.Raise(new SubsceneLifeCycleEvent(subscenesNames, SubsceneLifeCycleEventType.ON_AFTER_SUBSCENE_SHOW));
        }

        if (actionType == SubsceneViewActionType.FADE)
        {
            foreach (string subscenesName in subscenesNames)
            {
                if (Subscenes.ContainsKey(subscenesName))
                {
                    yield return StartCoroutine(Subscenes[subscenesName].onBeforeHide());
                }
            }

            if (targetPanels.Count > 0)
            {
                if (time != null)
                {
                    yield return SyncCode.Instance.WaitOperations(AlphaTween.Play(targetPanels, 0f, (float)time, EaseType.Linear, TweenEndValueType.To, callback));
                }
                else
                {
                    foreach (IValueProvider<float> valueProvider in ValueProviderBuilder.Instance.GetProviders<float>(TweenType.Alpha, targetPanels))
                    {
                        valueProvider.Value = 0f;
                    }
                }
            }

            // Panels are deactivated only after the fade-out, so they stay visible while alpha
            // drops to 0.
            foreach (GameObject panel in targetPanels)
            {
                panel.SetActive(false);
            }

            foreach (string subscenesName in subscenesNames)
            {
                if (Subscenes.ContainsKey(subscenesName))
                {
                    yield return StartCoroutine(Subscenes[subscenesName].onAfterHide());
                }
            }

            GlobalEventManager.Instance.Raise(new SubsceneLifeCycleEvent(subscenesNames, SubsceneLifeCycleEventType.ON_AFTER_SUBSCENE_FADE));
        }
    }

    private void doEnableDisableViewAction(SubsceneViewActionType actionType, Callback callback, List<string> subscenesNames)
    {
        doEnableDisableViewAction(actionType, callback, subscenesNames.ToArray());
    }

    private void doEnableDisableViewAction(SubsceneViewActionType actionType, Callback callback, params string[] subscenesNames)
    {
        setSubscenesActiveState(actionType == SubsceneViewActionType.ENABLE, subscenesNames);

        List<GameObject> targetPanels = getPanels(subscenesNames);

        foreach (GameObject go in targetPanels)
        {
            // Alpha is set to match the active state with no tween, so the panel appears or
            // vanishes at once.
            go.GetComponent<UIPanel>().alpha = actionType == SubsceneViewActionType.ENABLE ? 1 : 0;
            go.SetActive(actionType == SubsceneViewActionType.ENABLE);
        }

        // Runs once per call, whether or not any panel was found.
        if (callback != null)
        {
            callback.Invoke();
        }
    }

    public void FireSubsceneEvent(string eventType, params string[] subsceneName)
    {
        FireSubsceneEvent(eventType, null, subsceneName);
    }

    public void FireSubsceneEvent(string eventType, object context, params string[] subscenes)
    {
        foreach (string subsceneName in subscenes)
        {
            FireSubsceneEvent(eventType, context, subsceneName);
        }
    }

    /// <summary>
    /// Unknown names are ignored; every MonoBehaviour on each controller object that implements
    /// ISubsceneObjectController receives UpdateData, in component order.
    /// </summary>
    public void FireSubsceneEvent(string eventType, object context, string subsceneName)
    {
        if (!Subscenes.ContainsKey(subsceneName))
        {
            return;
        }

        Subscene subscene = Subscenes[subsceneName];
        foreach (GameObject controller in subscene.Controllers)
        {
            MonoBehaviour[] monoBehaviours = controller.GetComponents<MonoBehaviour>();
            foreach (MonoBehaviour monoBehaviour in monoBehaviours)
            {

                ISubsceneObjectController subsceneObjectController = monoBehaviour as ISubsceneObjectController;
                if (subsceneObjectController != null)
                {
                    subsceneObjectController.UpdateData(eventType, context);
                }
            }
        }
    }

    /// <summary>
    /// Returns the first ISubsceneObjectController component found, converted with as to T; null
    /// when the name is not registered or no such component exists.
    /// </summary>
    public T GetSubsceneController<T>(string subsceneName) where T : class, ISubsceneObjectController
    {
        if (!Subscenes.ContainsKey(subsceneName))
        {
            return null;
        }

        Subscene subscene = Subscenes[subsceneName];
        foreach (GameObject controller in subscene.Controllers)
        {
            MonoBehaviour[] monoBehaviours = controller.GetComponents<MonoBehaviour>();
            foreach (MonoBehaviour monoBehaviour in monoBehaviours)
            {
                ISubsceneObjectController subsceneObjectController = monoBehaviour as ISubsceneObjectController;
                if (subsceneObjectController != null)
                {
                    return subsceneObjectController as T;
                }
            }
        }

        return null;
    }

    public bool IsSubsceneActive(string subsceneName)
    {
        if (!Subscenes.ContainsKey(subsceneName))
        {
            return false;
        }

        return Subscenes[subsceneName].IsActive();
    }

    private void loadExternalSubscenes(params string[] externalSubscenesNames)
    {
        foreach (var subsceneName in externalSubscenesNames)
        {
            // Names already registered, such as externals kept by unloadUnusedSubscenes, are not
            // loaded again.
            if (!Subscenes.ContainsKey(subsceneName))
            {
                Subscenes.Add(subsceneName, this.ExternalSubsceneFactory.LoadExternalSubscene(subsceneName));
            }
        }
    }

    private void loadLocalSubscenes(List<Subscene> subscenes)
    {
        foreach (var subscene in subscenes)
        {
            if (subscene == null)
            {
                continue;
            }

            foreach (var panel in subscene.Objects)
            {
                if (null != panel)
                {
                    // Panels start inactive with alpha 0, so a later SHOW fades them in from
                    // transparent.
                    panel.gameObject.SetActive(false);
                    panel.alpha = 0.0f;
                }
            }

            // On a duplicate name the entry already registered wins, though the duplicate's panels
            // were still hidden above.
            if (!Subscenes.ContainsKey(subscene.SubsceneName))
            {
                Subscenes.Add(subscene.SubsceneName, subscene);
                subscene.SetActive(false);
            }
        }
    }
    
    private void unloadUnusedSubscenes(string[] externalSubscenesNames)
    {
        // Only names already registered go into the set; a new external name is loaded afterwards
        // by loadExternalSubscenes.
        var externalSubsceneNamesSet = new HashSet<string>();

        foreach(var subsceneName in externalSubscenesNames)
        {
            if (Subscenes.ContainsKey(subsceneName))
            {
                externalSubsceneNamesSet.Add(subsceneName);
            }
        }

        // Keys are copied first because removing entries while enumerating the dictionary's own
        // key collection would throw.
        var keys = new ArrayList(this.Subscenes.Keys);
        foreach (string key in keys)
        {

            // With local L and externals X and Y registered and names {X, Z}: L is removed, Y is
            // unloaded and removed, X stays, and Z is loaded later.
            if (Subscenes[key].IsExternal())
            {
                if(false == externalSubsceneNamesSet.Contains(key))
                {
                    this.ExternalSubsceneFactory.UnloadExternalSubscene(key);
                    Subscenes.Remove(key);
                }
            }
            else
            {
                // Local subscenes are always removed; the next LoadSubscenes call registers them
                // again from its list.
                Subscenes.Remove(key);
            }
        }
    }

    private void loadPopups()
    {
        // Duplicates are dropped with List.Contains, which compares by Equals, so a declaration
        // shared by several subscenes is passed once.
        List<PopupDeclaration> popups = new List<PopupDeclaration>();
        foreach(KeyValuePair<string,Subscene> subscene in Subscenes)
        {
           if(subscene.Value.Popups != null)
            {
                foreach(PopupDeclaration popup in subscene.Value.Popups)
                {
                    if(!popups.Contains(popup))
                    {
                        popups.Add(popup);
                    }
                }
            }
        }

        // PopupManager is not called when no registered subscene declares popups.
        if(popups.Count > 0)
        {
            PopupManager.Instance.LoadPopups(popups.ToArray());
        }
    }

    /// <summary>
    /// Panels come back in the order of the names, skipping unknown names, subscenes without an
    /// Objects list and null panels.
    /// </summary>
    private List<GameObject> getPanels(params string[] subsceneNames)
    {
        var result = new List<GameObject>();

        foreach(string subsceneName in subsceneNames)
        {
            if (Subscenes.ContainsKey(subsceneName) && Subscenes[subsceneName].Objects != null)
            {
                foreach(UIPanel panel in Subscenes[subsceneName].Objects)
                {
                    if (null != panel)
                    {
                        result.Add(panel.gameObject);
                    }
                }
            }
        }

        return result;
    }

    private void log()
    {
        // Builds one line of registered names, each followed by a comma, the last one included.
        var log = ">>>>>>>>>> Load Subscenes: ";
        foreach (var subScene in this.Subscenes.Keys)
        {
            log = log + subScene + ", ";
        }
        DebugController.Log(log);
    }

    private void fireLoadEvent()
    {
        foreach (var panel in this.Subscenes.Keys)
        {
            // Each registered subscene's controllers get the LOAD event with a null context.
            this.FireSubsceneEvent(SubscenesMainEventModel.LOAD, panel);
        }
    }

    /// <summary>
    /// Returns the registered names not listed; listed names that are not registered are ignored,
    /// so registered A, B, C with {A, D} give [B, C].
    /// </summary>
    private List<string> getExceptScenes(params string[] subscenes)
    {
        List<string> result = new List<string>(Subscenes.Keys);

        foreach(string scene in subscenes)
        {
            if(result.Contains(scene))
            {
                result.Remove(scene);
            }
        }

        return result;
    }

    private void setSubscenesActiveState(bool active, params string[] subscenes)
    {
        foreach (string subsceneName in subscenes)
        {
            if (Subscenes.ContainsKey(subsceneName))
            {
                Subscenes[subsceneName].SetActive(active);
            }
        }
    }
}
