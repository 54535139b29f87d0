using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Audio
{
    /// <summary>
    /// One track played through the AudioSource on the same object. The volume heard is Volume
    /// times VolumeAdjusting, so a music switch can mute every track without losing their own
    /// volumes; Speed is the source's pitch.
    /// </summary>
    public class ArgoAudioSource : MonoBehaviour
    {
        private AudioSource source;

        private float volume = 1.0f;

        private float volumeAdjusting = 1.0f;

        private bool paused;

        public AudioSource Source
        {
            get
            {
                if (source == null)
                {
                    source = GetComponent<AudioSource>();
                    if (source == null)
                    {
                        source = gameObject.AddComponent<AudioSource>();
                        source.playOnAwake = false;
                    }
                }

                return source;
            }
        }

        public AudioClip Clip
        {
            get { return Source.clip; }
            set { Source.clip = value; }
        }

        /// <summary>
        /// The clip's name, or null without a clip.
        /// </summary>
        public string ClipName
        {
            get { return Clip == null ? null : Clip.name; }
        }

        public float Volume
        {
            get { return volume; }
            set
            {
                volume = value;
                applyVolume();
            }
        }

        public float VolumeAdjusting
        {
            get { return volumeAdjusting; }
            set
            {
                volumeAdjusting = value;
                applyVolume();
            }
        }

        public float Speed
        {
            get { return Source.pitch; }
            set { Source.pitch = value; }
        }

        /// <summary>
        /// A paused track goes on from where it stopped; a track already playing is not restarted.
        /// </summary>
        public void Play()
        {
            applyVolume();
            if (paused)
            {
                paused = false;
                Source.UnPause();
            }
            else if (!Source.isPlaying)
            {
                Source.Play();
            }
        }

        public void Pause()
        {
            if (Source.isPlaying)
            {
                paused = true;
                Source.Pause();
            }
        }

        public void Stop()
        {
            paused = false;
            Source.Stop();
        }

        private void applyVolume()
        {
            Source.volume = volume * volumeAdjusting;
        }
    }
}
