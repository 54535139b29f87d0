/*
 * Keeps looping music and ambience tracks playing by clip name, borrowing audio sources from a
 * pool and crossfading between them. Play reuses a source already playing that name, or finds the
 * clip in Clips and takes a pool slot for it; Stop removes the source from the playing list and
 * returns its slot to the pool. SetCurrentAmb, SetCurrentTrak and ChangeCurrentTrack each track
 * one current name and, on a change, start the new track silent, fade it up and fade the old one
 * to zero with a callback that runs Stop on it. Init must run first because it creates the playing
 * list.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using System.Collections.Generic;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core;

namespace Assets.Scripts.CommonImpl.Audio
{
	public class CreepsMusicAudio : PrefabSingleton<CreepsMusicAudio, CreepsMusicAudio.DpAudioSingletonPrefabPath>, IDravonexMusicAudio
	{
		/// <summary>
		/// Supplies the path PrefabSingleton uses for this singleton's prefab.
		/// </summary>
		public class DpAudioSingletonPrefabPath : IPrefabPath
		{
			#region IPrefabPath implementation

			public string GetPrefabPath()
			{
				return "Prefabs/Common/CreepsMusicAudio";
			}

			#endregion
		}

		/// <summary>
		/// Shared multiplier; Play copies it into every newly taken source so later tracks match
		/// the current setting.
		/// </summary>
		private float volumeAdjusting   = 1.0f;
		#region IArgoMusicAudio implementation
		public float VolumeAdjusting
		{
			get
			{
				return volumeAdjusting;
			}

			// Pushes the new value into each source that is already playing.
			set
			{
				volumeAdjusting = value;
				foreach (ArgoAudioSource _track in plaingClips)
				{
					_track.VolumeAdjusting = volumeAdjusting;
				}
			}
		}
		#endregion

		#region clips
		/// <summary>
		/// Play looks clips up here by asset name, and the first match wins.
		/// </summary>
		public List<AudioClip> Clips = null;
		#endregion

		#region pull
		/// <summary>
		/// Lends ArgoAudioSource slots; a slot taken in Play goes back only through Stop.
		/// </summary>
		public AudioPoolController pull = null;
		#endregion

		#region clips properties
		public const string GameThemeClipName = "GameTheme";

		public const string MenuThemeClipName = "MenuTheme";

		public const string Test_2_ClipName = "2515231_game-loop-7_by_sampleuser_preview";
		#endregion

		#region plaing clips
		/// <summary>
		/// Holds at most one source per clip name, because Play reuses an existing entry instead of
		/// taking a second slot.
		/// </summary>
		private List<ArgoAudioSource> plaingClips = null;
		/// <summary>
		/// Null means nothing has been chosen yet, so the first call plays at full volume with no
		/// fade.
		/// </summary>
		private string currentAmb   = null;
		private string currentTrack = null;
		#endregion

		#region Impl

		protected override void Init(GameObject root)
		{
			plaingClips = new List<ArgoAudioSource>();
			Singleton<AudioController>.Instance.DoNothing();
		}

		/// <summary>
		/// E.g. going from "MenuTheme" to "GameTheme" at volume 1: GameTheme starts at 0 and rises
		/// to 1 over 0.25 s while MenuTheme falls to 0 and is then stopped. Passing the current
		/// name again changes nothing, not even the volume.
		/// </summary>
		public void SetCurrentAmb(string trakName, float volume)
		{
			if (currentAmb == null)
			{
				Play(trakName, volume);
			}
			else if (currentAmb != trakName)
			{
				// Starting at zero puts the new source into plaingClips so Animate can find it on
				// the next line.
				Play(trakName, 0.0f);
				Animate(trakName, volume, 0.25f, EaseType.Linear);
				// When the fade-out ends, the callback runs Stop by name on this object, which
				// releases the pool slot.
				Animate(currentAmb, 0.0f, 0.25f, EaseType.Linear, new Callback(gameObject, "Stop", currentAmb));
			}
			currentAmb = trakName;
		}

		/// <summary>
		/// Uses the same crossfade as SetCurrentAmb but with separate state, so a music track and
		/// an ambience can play together.
		/// </summary>
		public void SetCurrentTrak(string trakName, float volume)
		{
			if (currentTrack == null)
			{
				Play(trakName, volume);
			}
			else if (currentTrack != trakName)
			{
				Play(trakName, 0.0f);
				Animate(trakName, volume, 0.25f, EaseType.Linear);
				Animate(currentTrack, 0.0f, 0.25f, EaseType.Linear, new Callback(gameObject, "Stop", currentTrack));
			}
			currentTrack = trakName;
		}

		/// <summary>
		/// An unknown name returns before the pool is touched. An already playing name only has its
		/// volume reset and Play called again.
		/// </summary>
		public void Play(string trackName, float volume)
		{
			ArgoAudioSource _ad = getPlaingSource(trackName);
			if (_ad == null)
			{
				var _c = getClipFromData(trackName);
				DebugController.LogWarning("Before check Play " + trackName);
				if (_c == null)
				{
					return;
				}
				DebugController.LogWarning("After check Play " + trackName);
				_ad = pull.TakeSlot();
				_ad.Clip = _c;
				// Looping keeps the track going until Stop releases it.
				_ad.Source.loop = true;
				_ad.VolumeAdjusting = volumeAdjusting;
				plaingClips.Add(_ad);
			}
			_ad.Volume = volume;
			_ad.Play();
		}

		public void Pause(string trackName)
		{
			ArgoAudioSource _ad = getPlaingSource(trackName);
			if (_ad != null)
			{
				_ad.Pause();
			}
		}

		/// <summary>
		/// Unlike SetCurrentTrak, it takes the fade length as a parameter and updates currentTrack
		/// before any playback starts.
		/// </summary>
		public void ChangeCurrentTrack(string trackName, float volume, float duration = 0.25f)
		{
			string _lastTrackName = currentTrack;
			currentTrack = trackName;
			if (_lastTrackName == null)
			{
				Play(trackName, volume);
			}
			else if (_lastTrackName != currentTrack)
			{
				Play(trackName, 0.0f);
				Animate(trackName, volume, duration, EaseType.Linear);
				Animate(_lastTrackName, 0.0f, duration, EaseType.Linear, new Callback(PrefabSingleton<CreepsMusicAudio, CreepsMusicAudio.DpAudioSingletonPrefabPath>.Instance.gameObject, "Stop", _lastTrackName));
			}
		}

		public ArgoAudioSource GetTrack(string trackName)
		{
			return getPlaingSource(trackName);
		}

		public void SetTrackSpeed(string trackName, float value)
		{
			ArgoAudioSource _ad = getPlaingSource(trackName);
			if (_ad != null)
			{
				_ad.Speed = value;
			}
		}

		public void Stop(string trackName)
		{
			ArgoAudioSource _ad = getPlaingSource(trackName);
			if (_ad == null)
			{
				return;
			}
			_ad.Stop();
			// Removed from the list before release, so a later lookup by name cannot reach a slot
			// the pool may lend again.
			plaingClips.Remove(_ad);
			pull.ReleaseSlot(_ad);
		}

		/// <summary>
		/// Returns null and does nothing when the name is not playing. Otherwise it tweens toward
		/// endVolume and starts at once.
		/// </summary>
		public AudioTween Animate(string trackName, float endVolume, float duration, EaseType ease, Callback callback = null)
		{
			ArgoAudioSource _ad    = getPlaingSource(trackName);
			AudioTween      _tween = null;
			if (_ad != null)
			{
				_tween = new AudioTween(_ad, endVolume, duration, TweenPerformer.Ease[ease], TweenEndValueType.To, callback);
				_tween.Play();
			}
			return _tween;
		}

		#endregion

		#region engine

		/// <summary>
		/// Linear scan by ClipName that returns the first match or null.
		/// </summary>
		private ArgoAudioSource getPlaingSource(string name)
		{
			for (int _i = 0; _i < plaingClips.Count; _i++)
			{
				if (name == plaingClips[_i].ClipName)
				{
					return plaingClips[_i];
				}
			};
			return null;
		}

		private AudioClip getClipFromData(string clipName)
		{
			for (int _i = 0; _i < Clips.Count; _i++)
			{
				if (clipName == Clips[_i].name)
				{
					return Clips[_i];
				}
			};
			return null;
		}

		#endregion
	}
}
