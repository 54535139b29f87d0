/*
 * Scene controller that names its scene and its dependent scenes and subscenes and supplies a
 * context object. It exposes coroutine hooks for readiness, before and after show, before unload,
 * and state changes.
 */
using System.Collections;
using System.Collections.Generic;

public interface ISceneController
{

    string GetSceneName();
    List<string> GetDependentScenes();
    List<Subscene> GetDependentLocalSubscenes();
    List<string> GetDependentExternalSubscenes();
    object GetSceneContext();
    IEnumerator OnSceneReady(object context);
    IEnumerator OnBeforeSceneShow(object context);
    IEnumerator OnAfterSceneShow(object context);
    IEnumerator OnBeforeSceneUnload(string newScenName);
    IEnumerator ChangeState(SceneState newState);


}
