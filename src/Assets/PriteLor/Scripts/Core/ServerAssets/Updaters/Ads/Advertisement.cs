/*
 * A ScriptableObject ad entry holding a texture and a URL. OpenPath sends an analytics click event
 * that includes the asset's name, then opens Path through Application.OpenURL.
 */
using DravonexFramework;

using Assets.DravonexFramework.Scripts.Core.Analytics;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;


namespace Assets.PriteLor.Scripts.Core.ServerAssets.Updaters.Ads
{
    public class Advertisement : ScriptableObject
    {
        public string Path;
        public Texture2D Texture;

        public void OpenPath()
        {
            AnalyticsManager.Instance.SendEvent(string.Format("Creeps:Advertising:OurGames:{0}:Clicked", name));
            Application.OpenURL(Path);
        }
    }
}
