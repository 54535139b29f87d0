/*
 * A base MonoBehaviour for a scene that implements ISceneController by forwarding untyped
 * lifecycle calls to typed virtual hooks. ChangeState runs the before-change hook, stores the new
 * state and then runs the after-change hook. By default, moving to BackgroundMode hides the tagged
 * UI and ActiveMode shows it. The dependency queries combine this scene's own lists with those of
 * every external scene currently registered in ExternalScenesManager, so their results change
 * after external scenes are loaded or unloaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Singletons;

/// <typeparam name="TContext">The current context type.
/// Once used as a context must be of class type 
/// because the "as" operator is used, which returns null if the context can't be converted.</typeparam>
public abstract class SceneController<TContext> : MonoBehaviour, ISceneController where TContext : class
{
    /// <summary>
    /// Assigned only in ChangeState, after the before-change hook has finished, so that hook still
    /// sees the old state here and gets the new one as a parameter.
    /// </summary>
    protected SceneState state;

    public abstract string GetSceneName();
    protected abstract TContext getSceneContext();    
    
    protected SceneController()
    {
    }
    
    protected virtual void Awake()
    {
    }
    
    protected virtual void Start()
    {
    }
    
    #region interface methods
    
    public IEnumerator ChangeState(SceneState newState)
    {
        IEnumerator beforeChange = OnBeforeSceneStateChange(newState);
        // When the hook returns null, yielding null waits a single frame instead of starting a
        // coroutine.
        yield return beforeChange != null ? SyncCode.Instance.StartCoroutine(beforeChange) : null; 
        state = newState;
        // The after-change hook runs on the SyncCode instance, not on this component.
        yield return SyncCode.Instance.StartCoroutine(OnAfterSceneStateChange());
    }

    public List<string> GetDependentScenes()
    {
        return getExternalScenes();
    }

    public List<Subscene> GetDependentLocalSubscenes()
    {
        List<Subscene> localDependent = new List<Subscene>();
        localDependent.AddRange(getSubscenes());

        // Uses whatever external scenes are registered right now, so call this after external
        // scenes have loaded.
        List<IExternalSceneController> extScenes = ExternalScenesManager.Instance.GetExternalScenes();
        foreach(IExternalSceneController extScene in extScenes)
        {
            localDependent.AddRange(extScene.GetSubscenes());
        }

        return localDependent;
    }

    public List<string> GetDependentExternalSubscenes()
    {
        List<string> extDependent = new List<string>();
        extDependent.AddRange(getExternalSubscenes());

        List<IExternalSceneController> extScenes = ExternalScenesManager.Instance.GetExternalScenes();
        foreach (IExternalSceneController extScene in extScenes)
        {
            extDependent.AddRange(extScene.GetExternalSubscenes());
        }

        return extDependent;
    }

    public object GetSceneContext()
    {
        return getSceneContext();
    }

    /// <summary>
    /// Ready and before-show hooks run on this component, so they stop if it is destroyed or
    /// deactivated. The after-show and unload hooks run on SyncCode and are not tied to this
    /// component's lifetime.
    /// </summary>
    public IEnumerator OnSceneReady(object context) { yield return StartCoroutine(onSceneReady(context as TContext)); }
    public IEnumerator OnBeforeSceneShow(object context) { yield return StartCoroutine(onBeforeSceneShow(context as TContext)); }
    public IEnumerator OnAfterSceneShow(object context) { yield return SyncCode.Instance.StartCoroutine(onAfterSceneShow(context as TContext));}
    public IEnumerator OnBeforeSceneUnload(string newScenName) { yield return SyncCode.Instance.StartCoroutine(onBeforeSceneUnload(newScenName)); }
    
    #endregion

    #region private methods

    protected virtual IEnumerator OnBeforeSceneStateChange(SceneState newState)
    {
        // Returns the coroutine without starting it; ChangeState starts it. Null means there is
        // nothing to run.
        switch (newState)
        {
            case SceneState.BackgroundMode:
                return hideUI();
            case SceneState.ActiveMode:
	            return showUI();

			//Nothing to do here anyway - Return null
			case SceneState.Null:
			default:
                return null;
        }
    }

    protected virtual IEnumerator OnAfterSceneStateChange()
    {
        yield return null;
    }
    
    /// <summary>
    /// Shows the foreground menu objects first and then the background UI; hideUI uses the reverse
    /// order, so the two calls mirror each other.
    /// </summary>
    private IEnumerator showUI()
    {
        yield return ArgoTagManager.ChangeVisibilityForObjectsWithTag<FirstPlaneMenuObjectTag>(true, 0.1f);
        yield return ArgoTagManager.ChangeVisibilityForObjectsWithTag<BgPlaneUIObjectTag>(true, 0.3f);
    }

    private IEnumerator hideUI()
    {
		yield return ArgoTagManager.ChangeVisibilityForObjectsWithTag<BgPlaneUIObjectTag>(false, 0.3f);
	    yield return ArgoTagManager.ChangeVisibilityForObjectsWithTag<FirstPlaneMenuObjectTag>(false, 0.1f); 
    }
    #endregion
    
    #region overridable methods

    /// <summary>
    /// The default is no dependencies. Subclasses override these to declare external scenes and
    /// subscenes.
    /// </summary>
    protected virtual List<string> getExternalScenes()
    {
        return new List<string>();
    }

    protected virtual List<Subscene> getSubscenes()
    {
        return new List<Subscene>();
    }

    protected virtual List<string> getExternalSubscenes()
    {
        return new List<string>();
    }
    
    /// <summary>
    /// The typed hooks get the context after the "as" cast, so a context of another type arrives as
    /// null.
    /// </summary>
    protected virtual IEnumerator onSceneReady(TContext context)
    {
        yield break;
    }
    
    protected virtual IEnumerator onBeforeSceneShow(TContext context)
    {
        yield break;
    }
    
    protected virtual IEnumerator onAfterSceneShow(TContext context)
    {
        yield break;
    }
    
    protected virtual IEnumerator onBeforeSceneUnload(string newScenName)
    {
        yield break;
    }
    
    #endregion
}
