using System.Collections;
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using UnityEngine;

/// <summary>
/// Keeps the history of scenes loaded through SceneManager, each with the context it was loaded
/// with, and does the loading: the outgoing scene's unload hook, the strategy's hide step, the
/// engine load, the external scenes and subscenes the new scene asks for, then its ready and show
/// hooks around the strategy's show step. Each step is raised as a SceneLifeCycleEvent.
/// </summary>
public class AbstractSceneManager : MonoBehaviour
{
    private class SceneHistoryItem
    {
        public string SceneName;
        public object Context;
    }

    private List<SceneHistoryItem> history = new List<SceneHistoryItem>();

    private Dictionary<string, object> lastContexts = new Dictionary<string, object>();

    public Coroutine SetCurrentSceneState(SceneState newState)
    {
        return StartCoroutine(changeStateCoroutine(newState));
    }

    /// <summary>
    /// The context the scene was last loaded with, or null if it never was.
    /// </summary>
    public object GetSceneLastContext(string sceneName)
    {
        object context;
        return sceneName != null && lastContexts.TryGetValue(sceneName, out context) ? context : null;
    }

    public int GetSceneDepth()
    {
        return history.Count;
    }

    /// <summary>
    /// With an empty history this is the scene the engine has active, the one it started with.
    /// </summary>
    public string GetCurrentSceneName()
    {
        if (history.Count == 0)
        {
            return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        }

        return history[history.Count - 1].SceneName;
    }

    public string GetPreviousSceneName()
    {
        return history.Count < 2 ? null : history[history.Count - 2].SceneName;
    }

    public object GetCurrentSceneContext()
    {
        return history.Count == 0 ? null : history[history.Count - 1].Context;
    }

    public void Clear()
    {
        history.Clear();
    }

    /// <summary>
    /// Runs the current scene's OnBeforeSceneUnload; a null name means the previous scene is next.
    /// </summary>
    public Coroutine BeforeLoadScene(string sceneName)
    {
        return StartCoroutine(beforeLoadSceneCoroutine(sceneName ?? GetPreviousSceneName()));
    }

    /// <summary>
    /// Loading the scene that is already current replaces its history entry instead of adding one.
    /// </summary>
    public Coroutine LoadScene(string sceneName, object context, SceneLoaderStrategy strategy, bool showByEvent)
    {
        return StartCoroutine(loadSceneCoroutine(sceneName, context, strategy, showByEvent, false));
    }

    /// <summary>
    /// Drops the current scene from the history and loads the one before it, with the given context
    /// or else the one it had. With no previous scene nothing happens.
    /// </summary>
    public Coroutine LoadPreviousScene(object context, SceneLoaderStrategy strategy, bool showByEvent)
    {
        if (history.Count < 2)
        {
            return null;
        }

        SceneHistoryItem previous = history[history.Count - 2];
        return StartCoroutine(loadSceneCoroutine(previous.SceneName, context ?? previous.Context, strategy, showByEvent, true));
    }

    /// <summary>
    /// Unloads the external scenes, the subscenes and the unused assets; the history is kept.
    /// </summary>
    public Coroutine UnLoadAll()
    {
        return StartCoroutine(unloadAllCoroutine());
    }

    private IEnumerator changeStateCoroutine(SceneState newState)
    {
        ISceneController controller = findSceneController(GetCurrentSceneName());
        if (controller != null)
        {
            yield return StartCoroutine(controller.ChangeState(newState));
        }
    }

    private IEnumerator beforeLoadSceneCoroutine(string newSceneName)
    {
        ISceneController current = findSceneController(GetCurrentSceneName());
        if (current != null)
        {
            yield return StartCoroutine(current.OnBeforeSceneUnload(newSceneName));
        }
    }

    /// <summary>
    /// Without showByEvent the strategy shows the scene; with it the scene is put in background mode
    /// once loaded and shows when SetCurrentSceneState(ActiveMode) is called for it.
    /// </summary>
    private IEnumerator loadSceneCoroutine(string sceneName, object context, SceneLoaderStrategy strategy, bool showByEvent, bool back)
    {
        string oldSceneName = GetCurrentSceneName();
        ISceneController current = findSceneController(oldSceneName);
        if (strategy != null)
        {
            yield return StartCoroutine(strategy.HideScene(current));
        }

        if (back)
        {
            history.RemoveAt(history.Count - 1);
        }

        yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);

        GlobalEventManager.Instance.Raise(new SceneLifeCycleEvent(oldSceneName, SceneLifeCycleEventType.ON_AFTER_SCENE_DELETE));

        ISceneController loaded = findSceneController(sceneName);
        if (loaded == null)
        {
            DebugController.LogError("AbstractSceneManager: no scene controller in scene " + sceneName);
            addToHistory(sceneName, context);
            yield break;
        }

        object sceneContext = context ?? loaded.GetSceneContext();
        addToHistory(sceneName, sceneContext);

        yield return ExternalScenesManager.Instance.StartCoroutine(ExternalScenesManager.Instance.LoadExternalScenes(loaded.GetDependentScenes()));
        SubsceneManager.Instance.LoadSubscenes(loaded.GetDependentLocalSubscenes(), loaded.GetDependentExternalSubscenes());

        if (showByEvent)
        {
            yield return StartCoroutine(loaded.ChangeState(SceneState.BackgroundMode));
        }

        yield return StartCoroutine(loaded.OnSceneReady(sceneContext));
        GlobalEventManager.Instance.Raise(new SceneLifeCycleEvent(sceneName, SceneLifeCycleEventType.ON_SCENE_READY));

        yield return StartCoroutine(loaded.OnBeforeSceneShow(sceneContext));
        GlobalEventManager.Instance.Raise(new SceneLifeCycleEvent(sceneName, SceneLifeCycleEventType.ON_BEFORE_SCENE_SHOW));

        if (!showByEvent && strategy != null)
        {
            yield return StartCoroutine(strategy.ShowScene(loaded));
        }

        yield return StartCoroutine(loaded.OnAfterSceneShow(sceneContext));
        GlobalEventManager.Instance.Raise(new SceneLifeCycleEvent(sceneName, SceneLifeCycleEventType.ON_AFTER_SCENE_SHOW));
    }

    private IEnumerator unloadAllCoroutine()
    {
        yield return ExternalScenesManager.Instance.StartCoroutine(ExternalScenesManager.Instance.UnloadExternalScenes());
        SubsceneManager.Instance.UnloadSubscenes();
        yield return Resources.UnloadUnusedAssets();
    }

    private void addToHistory(string sceneName, object context)
    {
        if (history.Count > 0 && history[history.Count - 1].SceneName == sceneName)
        {
            history[history.Count - 1].Context = context;
        }
        else
        {
            history.Add(new SceneHistoryItem { SceneName = sceneName, Context = context });
        }

        lastContexts[sceneName] = context;
    }

    /// <summary>
    /// The loaded scene controller reporting this name, or else the only one loaded.
    /// </summary>
    private ISceneController findSceneController(string sceneName)
    {
        List<ISceneController> controllers = new List<ISceneController>();
        foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
        {
            ISceneController controller = behaviour as ISceneController;
            if (controller == null)
            {
                continue;
            }

            if (controller.GetSceneName() == sceneName)
            {
                return controller;
            }

            controllers.Add(controller);
        }

        return controllers.Count == 1 ? controllers[0] : null;
    }
}
