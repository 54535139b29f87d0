using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

/// <summary>
/// Owner of the hint shown over the interface; PopupManager hides it whenever a popup opens or
/// closes.
/// </summary>
public class HintManager : PrefabSingleton<HintManager, HintManager.HintManagerPrefabPath>
{
    public class HintManagerPrefabPath : IPrefabPath
    {
        public string GetPrefabPath()
        {
            return "Prefabs/HintManagerRoot";
        }
    }

    public GameObject HintRoot;

    protected override void Init(GameObject root)
    {
        HideHint();
    }

    public void HideHint()
    {
        if (HintRoot != null)
        {
            HintRoot.SetActive(false);
        }
    }
}
