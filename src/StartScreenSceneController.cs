/*
 * Start screen controller that asks the SceneManager singleton to load MainScene as soon as it
 * wakes. Awake overrides the base method without calling base.Awake. The controller declares no
 * external scenes and no subscenes, each as an empty list. Every lifecycle coroutine ends at once,
 * and the context is an empty object.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using System.Collections;
using System.Collections.Generic;

public class StartScreenSceneContext
{
}

public class StartScreenSceneController : SceneController<StartScreenSceneContext>
{
    protected override void Awake()
    {
        // The request is made in Awake, so it is issued before any Start call on this object.
        Singleton<SceneManager>.Instance.LoadScene("MainScene");
    }

    public override string GetSceneName()
    {
        return "StartScreen";
    }

    protected override List<string> getExternalScenes()
    {
        return new List<string>() { };
    }

    protected override List<Subscene> getSubscenes()
    {
        return new List<Subscene>() { };
    }

    protected override List<string> getExternalSubscenes()
    {
        return new List<string>() { };
    }

    protected override StartScreenSceneContext getSceneContext()
    {
        return new StartScreenSceneContext();
    }

    protected override IEnumerator onSceneReady(StartScreenSceneContext context)
    {
        yield break;
    }

    protected override IEnumerator onBeforeSceneShow(StartScreenSceneContext context)
    {
        yield break;
    }

    protected override IEnumerator onAfterSceneShow(StartScreenSceneContext context)
    {
        yield break;
    }

    protected override IEnumerator onBeforeSceneUnload(string newScenName)
    {
        yield break;
    }
}
