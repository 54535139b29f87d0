/*
 * Keeps a registry of additively loaded external scenes, keyed by scene name, and runs their show
 * and hide coroutines. LoadExternalScenes first destroys every registered scene that is not in the
 * requested list. It then loads the missing scenes additively and registers each root tagged
 * ExternalSceneRoot under its controller's scene name, reparented under this manager. Afterwards
 * it frees unused assets and moves UI cameras so that each one sits far from the others. For names
 * that are not registered, ShowScene and HideScene return null, so a caller yielding on them only
 * waits a frame.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

public class ExternalScenesManager : Singleton<ExternalScenesManager>
{
    #region layer
    /// <summary>
    /// Objects with this tag are left out of the camera repositioning.
    /// </summary>
    public const string NotLayersDrawSeparationShift = "NotLayersDrawSeparationShift";
    /// <summary>
    /// Objects with this tag are repositioned along with the external scenes' UI cameras.
    /// </summary>
    public const string LayersDrawSeparationShift = "LayersDrawSeparationShift";
    #endregion

    /// <summary>
    /// Keyed by each root controller's GetSceneName. Entries are added only in loadExternalScenes
    /// and removed only in unloadUnusedExternalScenes.
    /// </summary>
    private Dictionary<string, IExternalSceneController> externalScenes = new Dictionary<string, IExternalSceneController>();

    protected ExternalScenesManager()
    {
    }

    protected override void Init(GameObject root)
    {
    }

    public IEnumerator UnloadExternalScenes()
    {
        // An empty keep-list matches no registered name, so every registered external scene is
        // destroyed.
        yield return StartCoroutine(unloadUnusedExternalScenes(new List<string>()));
        // Assets that nothing references any longer after the destroy are unloaded, and then
        // garbage collection is forced.
        yield return UnityEngine.Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public IEnumerator LoadExternalScenes(List<string> externalScenes)
    {
        // Unloading runs first so that requested scenes already registered are kept, and
        // loadExternalScenes does not load them again.
        yield return StartCoroutine(unloadUnusedExternalScenes(externalScenes));
        yield return StartCoroutine(loadExternalScenes(externalScenes));
        yield return UnityEngine.Resources.UnloadUnusedAssets();
        System.GC.Collect();

        // Positions are computed only after the registry holds its final set of scenes.
        updateExternalSceneCamerasPositions();

        log();
    }

    public List<IExternalSceneController> GetExternalScenes()
    {
        return externalScenes.Values.ToList();
    }

    public IExternalSceneController GetExternalScene(string scene)
    {
        return externalScenes.ContainsKey(scene)? externalScenes[scene] : null;
    }

    public Coroutine ApplyViewActionsSequence(params ExternalSceneViewAction[] acions)
    {
        // Actions run strictly one after another, each awaited, with a frame between them.
        return SyncCode.Instance.StartCoroutine(applyViewActionsSequenceCoroutine(acions));
    }

    public Coroutine ShowScene(string scene, object context)
    {
        DebugController.Log( "ExternalScenesManager.ShowScene() isContains("+ scene+")"+ externalScenes.ContainsKey(scene) );

        if (externalScenes.ContainsKey(scene))
        {
            return StartCoroutine(showExternalScene(scene, context));
        }

        return null;
    }

    public Coroutine HideScene(string scene, object context)
    {
        if (externalScenes.ContainsKey(scene))
        {
            return StartCoroutine(hideExternalScene(scene, context));
        }

        return null;
    }

    public Coroutine HideAllExternalScenes()
    {
        return StartCoroutine(hideAllCoroutine());
    }

    public bool IsActive(string scene)
    {
        if(externalScenes.ContainsKey(scene))
        {
            return externalScenes[scene].IsActive();
        }

        return false;
    }

    private IEnumerator applyViewActionsSequenceCoroutine(ExternalSceneViewAction[] actions)
    {
        foreach(var action in actions)
        {
            if(action.ActionType == ExternalSceneViewActionType.SHOW)
            {
                // When the scene is unknown, ShowScene returns null; yielding null only waits one
                // frame, so the action is skipped.
                yield return ShowScene(action.SceneName, action.Context);
            }
            else if(action.ActionType == ExternalSceneViewActionType.HIDE)
            {
                yield return HideScene(action.SceneName, action.Context);
            }

            yield return null;
        }

        yield return null;
    }

    private IEnumerator hideAllCoroutine()
    {
        foreach(var externalScene in externalScenes.Values)
        {
            // Only active scenes are hidden, each awaited before the next, and Hide gets a null
            // context.
            if(externalScene.IsActive())
                yield return StartCoroutine(externalScene.Hide(null));
        }
    }

    private IEnumerator showExternalScene(string scene, object context)
    {
        yield return StartCoroutine(externalScenes[scene].Show(context));
    }

    private IEnumerator hideExternalScene(string scene, object context)
    {
        yield return StartCoroutine(externalScenes[scene].Hide(context));
    }

    private IEnumerator unloadUnusedExternalScenes(List<string> externalScenes)
    {
        // Collects the requested names that are already registered; only these survive the loop
        // below.
        HashSet<string> repeats = new HashSet<string>();

        foreach (var name in externalScenes)
        {
            if (this.externalScenes.ContainsKey(name))
            {
                repeats.Add(name);
                DebugController.LogWarning("repeated scene "+name);
            }
        }

        // The keys are copied first so that entries can be removed during the loop.
        ArrayList names = new ArrayList(this.externalScenes.Keys);

        foreach (string name in names)
        {
            if (!repeats.Contains(name))
            {
                DebugController.LogWarning("destroying scene " + name);
                // The controller is cast to MonoBehaviour so that its whole GameObject can be
                // destroyed. Unity defers Destroy to the end of the frame, which the yield below
                // lets pass.
                Destroy(((MonoBehaviour)this.externalScenes[name]).gameObject);
                this.externalScenes.Remove(name);
            }
        }

        yield return null;
    }

    private IEnumerator loadExternalScenes(List<string> externalScenes)
    {
        foreach (string name in externalScenes)
        {
            if (!this.externalScenes.ContainsKey(name))
            {
                // Only unregistered scenes are loaded, each one awaited before the next.
                yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name, UnityEngine.SceneManagement.LoadSceneMode.Additive);
            }
        }

        // This search also finds roots that are already registered; the ContainsKey check skips
        // them, so the first controller seen for a name is the one kept.
        GameObject[] externalSceneRoots = GameObject.FindGameObjectsWithTag("ExternalSceneRoot");

        foreach (GameObject externalSceneRoot in externalSceneRoots)
        {
            IExternalSceneController extScene = (IExternalSceneController)externalSceneRoot.GetComponent(typeof(IExternalSceneController));

            if (!this.externalScenes.ContainsKey(extScene.GetSceneName()))
            {
                externalSceneRoot.transform.parent = gameObject.transform;

                this.externalScenes.Add(extScene.GetSceneName(), extScene);
            }
        }

        yield return null;
    }

    private void updateExternalSceneCamerasPositions()
    {
        // Each shifted object gets local position (-10000 - 10000*i, -10000) for i = 0, 1, 2…,
        // giving x values of -10000, -20000, -30000 and y fixed at -10000.
        float extSceneBasePosition = 10000;
        float staticX = -extSceneBasePosition;
        float staticY = -extSceneBasePosition;
        float currentOffset = 0f;

        foreach (var layersDrawSeparationObject in getLayersDrawSeparationObjects())
        {
            // A skipped object does not use up an offset slot, so the next object takes the same
            // position.
            if (layersDrawSeparationObject.CompareTag(NotLayersDrawSeparationShift))
                continue;

            layersDrawSeparationObject.transform.localPosition = new Vector3(staticX - extSceneBasePosition * currentOffset, staticY);
            currentOffset++;
        }
    }

    private IEnumerable<GameObject> getLayersDrawSeparationObjects()
    {
        foreach (KeyValuePair<string, IExternalSceneController> externalScene in externalScenes)
        {
            // The true argument includes inactive cameras.
            UICamera[] cameras = externalScene.Value.GetSceneObject().GetComponentsInChildren<UICamera>(true);

            foreach(UICamera camera in cameras)
            {
                if (camera.CompareTag(NotLayersDrawSeparationShift))
                    continue;

                yield return camera.gameObject;
            }
        }

        // FindGameObjectsWithTag returns only active objects.
        GameObject[] layersDrawSeparationObjects = GameObject.FindGameObjectsWithTag(LayersDrawSeparationShift);

        foreach(GameObject layersDrawSeparationObject in layersDrawSeparationObjects)
        {
            yield return layersDrawSeparationObject;
        }
    }

    private void log()
    {
        // Each registered name is followed by ", ", including the last one.
        string msg = ">>>>>>>>>> Load ExternalScenes: ";

        foreach (string s in externalScenes.Keys)
        {
            msg += s + ", ";
        }

        DebugController.Log(msg, null);
    }
}
