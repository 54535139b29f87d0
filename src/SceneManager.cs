/*
 * A public facade for scene navigation that forwards loads to an AbstractSceneManager, which Init
 * adds to this object. Each load runs three steps in order: BeforeLoadScene, a screenshot refresh
 * if the current scene is a substrate scene, and then the load itself. The loader strategy is
 * chosen from whether the current and target scenes are substrate or substrate-dependant scenes.
 * Showing an external scene in the foreground first puts the current scene into BackgroundMode;
 * hiding it returns the scene to ActiveMode afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using UnityEngine;

public class SceneManager : Singleton<SceneManager>
{
    /// <summary>
    /// Created in Init; every method that forwards to it needs Init to have run first.
    /// </summary>
    private AbstractSceneManager AbstractSceneManager;
    /// <summary>
    /// The last capture taken while leaving a substrate scene. It is null while a refresh is in
    /// progress.
    /// </summary>
    private Texture2D SubstrateSceneScreenshot;
    private List<string> SubstrateScenes = new List<string>();
    private string[] SubstrateDependantScenes = new string[] { };

    protected SceneManager()
    {
    }

    protected override void Init(GameObject root)
    {
        AbstractSceneManager = gameObject.AddComponent<AbstractSceneManager>();
    }

    public void RegisterSubstrateScenes(string[] scenes)
    {
        // Appends, so a repeated name is stored twice; this does not change the Contains checks.
        SubstrateScenes.AddRange(scenes);
    }

    public Coroutine LoadScene(string sceneName)
    {
        return LoadScene(sceneName, null, false);
    }

    public Coroutine LoadScene(string sceneName, object context)
    {
        return LoadScene(sceneName, context, false);
    }

    public Coroutine LoadSceneAndShowByEvent(string sceneName)
    {
        return LoadScene(sceneName, null, true);
    }

    public Coroutine LoadSceneAndShowByEvent(string sceneName, object context)
    {
        return LoadScene(sceneName, context, true);
    }

    public Coroutine LoadPreviousScene()
    {
        return loadPreviousScene(null, false);
    }

    public Coroutine LoadPreviousScene(object context)
    {
        return loadPreviousScene(context, false);
    }

    public Coroutine LoadPreviousSceneAndShowByEvent()
    {
        return loadPreviousScene(null, true);
    }

    public Coroutine LoadPreviousSceneAndShowByEvent(object context)
    {
        return loadPreviousScene(context, true);
    }

    public Coroutine FullReloadCurrentScene()
    {
        // Reloads the current scene with its stored context after unloading everything.
        return StartCoroutine(fullReloadCoroutine());
    }

    public Coroutine SetCurrentSceneState(SceneState newState)
    {
        return AbstractSceneManager.SetCurrentSceneState(newState);
    }

    public object GetSceneLastContext(string sceneName)
    {
        return AbstractSceneManager.GetSceneLastContext(sceneName);
    }

    public Coroutine ShowExternalSceneOnForeground(string externalSceneName, object context)
    {
        return SyncCode.Instance.StartCoroutine(showExternalSceneOnForegroundCoroutine(externalSceneName, context));
    }

    public Coroutine HideExternalSceneOnForeground(string externalSceneName, object context)
    {
        return SyncCode.Instance.StartCoroutine(hideExternalSceneOnForegroundCoroutine(externalSceneName, context));
    }

    public bool IsSubstrateScene(string sceneName)
    {
        return SubstrateScenes.Contains(sceneName);
    }

    public bool IsSubstrateDependantScene(string sceneName)
    {
        return SubstrateDependantScenes.Contains(sceneName);
    }

    public int GetSceneDepth()
    {
        return AbstractSceneManager.GetSceneDepth();
    }

    public string GetCurrentSceneName()
    {
        return AbstractSceneManager.GetCurrentSceneName();
    }

    public string GetPreviousSceneName()
    {
        return AbstractSceneManager.GetPreviousSceneName();
    }

    public Texture2D GetSubstrateScreenshot()
    {
        return SubstrateSceneScreenshot;
    }

    public Coroutine LoadInitialGameScene(string sceneName, object context)
    {
        return SyncCode.Instance.StartCoroutine(loadInitialGameSceneCoroutine(sceneName, context));
    }

    public void ClearHistory()
    {
        AbstractSceneManager.Clear();
    }

    /// <summary>
    /// Every public load overload comes through here, differing only in context and showByEvent.
    /// </summary>
    private Coroutine LoadScene(string sceneName, object context, bool showByEvent)
    {
        return StartCoroutine(LoadSceneCoroutine(sceneName, context, showByEvent));
    }

    private IEnumerator LoadSceneCoroutine(string sceneName, object context, bool showByEvent)
    {
        // The strategy argument below is evaluated only after both yields, using the current scene
        // name at that moment.
        yield return AbstractSceneManager.BeforeLoadScene(sceneName);
        yield return SyncCode.Instance.StartCoroutine(refreshSubstrateScreenshot());
        yield return AbstractSceneManager.LoadScene(sceneName, context, getApropriateLoadingStrategy(GetCurrentSceneName(), sceneName), showByEvent);
    }

    private Coroutine loadPreviousScene(object context, bool showByEvent)
    {
        return StartCoroutine(loadPreviousSceneCoroutine(context, showByEvent));
    }

    private IEnumerator loadPreviousSceneCoroutine(object context, bool showByEvent)
    {
        // The null target means the previous scene in the history.
        yield return AbstractSceneManager.BeforeLoadScene(null);
        yield return SyncCode.Instance.StartCoroutine(refreshSubstrateScreenshot());
        // The strategy is chosen for going from the current scene to the previous one.
        yield return AbstractSceneManager.LoadPreviousScene(context, getApropriateLoadingStrategy(GetCurrentSceneName(), GetPreviousSceneName()), showByEvent);
    }

    private IEnumerator fullReloadCoroutine()
    {
        // The current name and context are read only after UnLoadAll has finished.
        yield return AbstractSceneManager.UnLoadAll();
        yield return LoadScene(GetCurrentSceneName(), AbstractSceneManager.GetCurrentSceneContext());
    }

    private IEnumerator loadInitialGameSceneCoroutine(string sceneName, object context)
    {
        // Clears the history before the first load so that the initial scene starts with no
        // previous scene.
        AbstractSceneManager.Clear();
        yield return LoadScene(sceneName, context);
    }

    private IEnumerator refreshSubstrateScreenshot()
    {
        // Only leaving a substrate scene refreshes the capture; otherwise the old screenshot is
        // kept.
        if (SubstrateScenes.Contains(GetCurrentSceneName()))
        {
            // The reference is dropped before unloading unused assets. Waiting for the end of the
            // frame lets ReadPixels copy a fully rendered frame.
            SubstrateSceneScreenshot = null;
            yield return Resources.UnloadUnusedAssets();
            GC.Collect();
            yield return new WaitForEndOfFrame();
            // ScreenshotMaker returns its one shared texture, so this holds that same object, and
            // the next capture overwrites it.
            SubstrateSceneScreenshot = ScreenshotMaker.Instance.GetCamerasScreenshot();
        }

        yield return null;
    }

    /// <summary>
    /// The first matching pair wins. For example, going from a substrate scene to another substrate
    /// scene selects SubstrateToSubstrate, while going from a substrate scene to a scene in neither
    /// list selects the default strategy.
    /// </summary>
    private SceneLoaderStrategy getApropriateLoadingStrategy(string curScene, string newScene)
    {
        if (IsSubstrateScene(curScene) && IsSubstrateScene(newScene))
        {
            return SceneLoaderStrategyFactory.Instance.GetStrategy<SubstrateToSubstrateSceneLoaderStrategy>();
        }

        if (IsSubstrateScene(curScene) && IsSubstrateDependantScene(newScene))
        {
            return SceneLoaderStrategyFactory.Instance.GetStrategy<SubstrateToSubstrateDependantLoaderStrategy>();
        }

        if (IsSubstrateDependantScene(curScene) && IsSubstrateScene(newScene))
        {
            return SceneLoaderStrategyFactory.Instance.GetStrategy<SubstrateDependantToSubstrateSceneLoaderStrategy>();
        }

        if (IsSubstrateDependantScene(curScene) && IsSubstrateDependantScene(newScene))
        {
            return
                SceneLoaderStrategyFactory.Instance.GetStrategy<SubstrateDependantToSubstrateDependantSceneLoaderStrategy>();
        }

        return SceneLoaderStrategyFactory.Instance.GetStrategy<DefaultSceneLoaderStrategy>();
    }

    private IEnumerator showExternalSceneOnForegroundCoroutine(string externalSceneName, object context)
    {
        // The current scene moves to the background before the external scene is shown; the hide
        // coroutine below reverses this order.
        yield return AbstractSceneManager.SetCurrentSceneState(SceneState.BackgroundMode);

        yield return ExternalScenesManager.Instance.ShowScene(externalSceneName, context);
    }

    private IEnumerator hideExternalSceneOnForegroundCoroutine(string externalSceneName, object context)
    {
        // For an unregistered name this yields null for one frame, and the current scene still
        // returns to ActiveMode.
        yield return ExternalScenesManager.Instance.HideScene(externalSceneName, context);

        yield return AbstractSceneManager.SetCurrentSceneState(SceneState.ActiveMode);
    }
}
