using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Audio
{
    /// <summary>
    /// Plays short interface and effect sounds registered by name. Each sound takes a free
    /// AudioSource on the singleton's object (a new one is added when all are busy), so sounds can
    /// overlap.
    /// </summary>
    public class UIAudioPlayer : Singleton<UIAudioPlayer>
    {
        private readonly Dictionary<string, SoundContext> sounds = new Dictionary<string, SoundContext>();

        private readonly List<AudioSource> sources = new List<AudioSource>();

        protected UIAudioPlayer()
        {
        }

        protected override void Init(GameObject root)
        {
        }

        /// <summary>
        /// A second registration under the same name replaces the first.
        /// </summary>
        public void RegisterSound(string soundName, SoundContext context)
        {
            sounds[soundName] = context;
        }

        /// <summary>
        /// The coroutine ends when the sound has played out. An unknown name, or one registered
        /// without a clip, plays nothing and returns null.
        /// </summary>
        public Coroutine PlaySound(string soundName)
        {
            AudioSource source = startSound(soundName, false);
            if (source == null)
            {
                return null;
            }

            return StartCoroutine(waitSoundEnd(source));
        }

        /// <summary>
        /// Loops the sound for duration seconds, then stops it; the coroutine ends with it. Same
        /// null result as PlaySound for an unknown name.
        /// </summary>
        public Coroutine PlaySoundLoop(string soundName, float duration)
        {
            AudioSource source = startSound(soundName, true);
            if (source == null)
            {
                return null;
            }

            return StartCoroutine(stopLoopAfter(source, duration));
        }

        private AudioSource startSound(string soundName, bool loop)
        {
            SoundContext context;
            if (soundName == null || !sounds.TryGetValue(soundName, out context) || context.Clip == null)
            {
                return null;
            }

            AudioSource source = takeFreeSource();
            source.clip = context.Clip;
            source.volume = context.Volume;
            source.loop = loop;
            source.Play();
            return source;
        }

        private AudioSource takeFreeSource()
        {
            foreach (AudioSource source in sources)
            {
                if (!source.isPlaying)
                {
                    return source;
                }
            }

            AudioSource added = gameObject.AddComponent<AudioSource>();
            added.playOnAwake = false;
            sources.Add(added);
            return added;
        }

        private IEnumerator waitSoundEnd(AudioSource source)
        {
            while (source != null && source.isPlaying)
            {
                yield return null;
            }
        }

        private IEnumerator stopLoopAfter(AudioSource source, float duration)
        {
            yield return new WaitForSeconds(duration);
            source.loop = false;
            source.Stop();
        }
    }
}
