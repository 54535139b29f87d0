/*
 * On click, asks the scene manager to hide the foreground external scene named in sceneName,
 * passing null for the second argument.
 */
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Singletons;

public class HideExternalSceneButton : MonoBehaviour
{
    public string sceneName;

    private void OnClick()
    {
        Singleton<SceneManager>.Instance.HideExternalSceneOnForeground(sceneName, null);
    }
}
