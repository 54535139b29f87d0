// Stands in for the Unity engine: AudioClip, AudioSource and AudioListener; they keep their settings, no sound is played.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length
		{
			get { return frequency > 0 ? (float)samples / frequency : 0f; }
		}

		public int samples { get; private set; }
		public int frequency { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			// Channels and stream are dropped here; a Unity clip keeps its channel count.
			clip.name = name;
			clip.samples = lengthSamples;
			clip.frequency = frequency;
			return clip;
		}
	}

	// isPlaying stays true from Play until Stop or Pause, or until the clip's length has run out
	// (unscaled time, divided by pitch) unless it loops.
	public sealed class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		float m_Volume = 1f;
		float m_Pitch = 1f;
		bool m_Playing;
		float m_StartTime;
		float m_PausedAt = -1f;

		public AudioClip clip
		{
			get { return m_Clip; }
			set { m_Clip = value; }
		}

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = Mathf.Clamp01(value); }
		}

		public float pitch
		{
			get { return m_Pitch; }
			set { m_Pitch = value; }
		}

		public bool loop { get; set; }
		public bool playOnAwake { get; set; }

		public bool isPlaying
		{
			get
			{
				if (!m_Playing)
					return false;
				if (loop || m_Clip == null || m_Clip.length <= 0f)
					return m_Clip != null;
				return Elapsed < m_Clip.length;
			}
		}

		float Elapsed
		{
			get { return (Time.unscaledTime - m_StartTime) * (m_Pitch == 0f ? 1f : Math.Abs(m_Pitch)); }
		}

		public float time
		{
			get
			{
				if (m_PausedAt >= 0f)
					return m_PausedAt;
				if (!m_Playing || m_Clip == null || m_Clip.length <= 0f)
					return 0f;
				return loop ? Elapsed % m_Clip.length : Math.Min(Elapsed, m_Clip.length);
			}
			set
			{
				m_StartTime = Time.unscaledTime - value;
				if (m_PausedAt >= 0f)
					m_PausedAt = value;
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_PausedAt = -1f;
			m_StartTime = Time.unscaledTime;
		}

		public void Play(ulong delay)
		{
			// The delay is ignored and playback starts at once; Unity holds the start back by that
			// delay.
			Play();
		}

		public void Stop()
		{
			m_Playing = false;
			m_PausedAt = -1f;
		}

		public void Pause()
		{
			if (!isPlaying)
				return;
			m_PausedAt = time;
			m_Playing = false;
		}

		public void UnPause()
		{
			if (m_PausedAt < 0f)
				return;
			m_StartTime = Time.unscaledTime - m_PausedAt;
			m_PausedAt = -1f;
			m_Playing = true;
		}
	}

	public sealed class AudioListener : Behaviour
	{
	}
}
