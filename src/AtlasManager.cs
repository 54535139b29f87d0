using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.PriteLor.Scripts.Core.Configuration.Storage;
using UnityEngine;

/// <summary>
/// Loads the atlases listed in the "ArgoAtlases" config (Configs/ArgoAtlases.xml) from Resources
/// once, when the singleton is created, and keeps them loaded for the life of the application.
/// </summary>
public class AtlasManager : Singleton<AtlasManager>
{
    /// <summary>
    /// One entry of the atlas list: the Resources path of the atlas.
    /// </summary>
    public class ArgoAtlasInfo
    {
        public string Path;
    }

    private readonly Dictionary<string, Object> atlases = new Dictionary<string, Object>();

    protected AtlasManager()
    {
    }

    protected override void Init(GameObject root)
    {
        var atlasInfos = ConfigManager.LoadConfig<XmlSerializableDictionary<string, ArgoAtlasInfo>>("ArgoAtlases");
        if (atlasInfos == null)
        {
            return;
        }

        foreach (var atlasInfo in atlasInfos)
        {
            atlases[atlasInfo.Key] = Resources.Load(atlasInfo.Value.Path);
        }
    }
}
