/*
 * Contract for an external scene controller. It covers the scene name, subscenes, the context
 * object, readiness, show and hide coroutines that take a context, an active flag, and the root
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface IExternalSceneController
{
    string GetSceneName();
    List<Subscene> GetSubscenes();
    List<string> GetExternalSubscenes();

    object GetContext();

    IEnumerator OnSceneReady();

    IEnumerator Show(object context);

    IEnumerator Hide(object context);

    bool IsActive();

    GameObject GetSceneObject();
}
