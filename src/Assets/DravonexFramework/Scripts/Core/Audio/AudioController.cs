using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Audio
{
    /// <summary>
    /// Holds the AudioListener the game's sounds and music are heard through; it lives across scene
    /// loads with the singleton, so a scene without a listening camera is not silent.
    /// </summary>
    public class AudioController : Singleton<AudioController>
    {
        protected AudioController()
        {
        }

        protected override void Init(GameObject root)
        {
            if (FindObjectOfType<AudioListener>() == null)
            {
                root.AddComponent<AudioListener>();
            }
        }
    }
}
