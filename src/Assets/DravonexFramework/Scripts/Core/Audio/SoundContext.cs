using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Audio
{
    /// <summary>
    /// A registered sound: its clip and the volume it plays at.
    /// </summary>
    public class SoundContext
    {
        public AudioClip Clip { get; private set; }

        public float Volume { get; private set; }

        public SoundContext(AudioClip clip, float volume)
        {
            Clip = clip;
            Volume = volume;
        }
    }
}
