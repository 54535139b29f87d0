/*
 * Checks the game's audio on a fresh main-scene setup. The first test checks that a registered
 * clip plays on the UI audio player only while the current player's sound setting is on. The
 * second checks that switching music tracks crossfades and then releases the old track. The
 * playing helper scans every AudioSource on the UI audio player for one that is playing the given
 * clip. This lets the tests see whether playback happened without relying on the object PlaySound
 * returns.
 */
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Audio;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    public class SoundTests
    {
        public SoundTests()
        {
            MainSceneObjects.Start();
        }

        /// <summary>
        /// True if any source on the UI audio player is playing the clip; it compares by reference,
        /// so only this exact clip object counts.
        /// </summary>
        private static bool playing(AudioClip clip)
        {
            foreach (var source in UIAudioPlayer.Instance.GetComponents<AudioSource>())
                if (source.isPlaying && source.clip == clip)
                    return true;
            return false;
        }

        [Fact]
        public void ARegisteredSoundPlaysOnlyWhileThePlayersSoundIsOn()
        {
            var provider = new GameObject("AudioProvider").AddComponent<CreepsSoundProvider>();
            // A 4410-sample mono clip at 44100 Hz lasts 0.1 s. That is shorter than the 10 frames
            // run below, about 0.17 s at 60 frames per second, so playback is expected to have
            // ended by then.
            provider.ButtonClick = AudioClip.Create("ButtonClick", 4410, 1, 44100, false);
            provider.RegisterSounds();

            Assert.NotNull(CreepsSoundProvider.PlaySound(SoundType.ButtonClick));
            Assert.True(playing(provider.ButtonClick));
            EngineHost.RunFrames(10);
            Assert.False(playing(provider.ButtonClick));

            // With the current player's sound off, both PlaySound and PlaySoundLoop are expected
            // to return null and start nothing.
            Singleton<CreepPlayerManager>.Instance.CurrentPlayer.Sound = false;

            Assert.Null(CreepsSoundProvider.PlaySound(SoundType.ButtonClick));
            Assert.Null(CreepsSoundProvider.PlaySoundLoop(SoundType.ButtonClick, 1f));
            Assert.False(playing(provider.ButtonClick));
        }

        [Fact]
        public void ChangingTheTrackCrossfadesAndReleasesTheOldTheme()
        {
            var music = CreepsMusicAudio.Instance;
            music.ChangeCurrentTrack(CreepsMusicAudio.MenuThemeClipName, 1f);
            var menu = music.GetTrack(CreepsMusicAudio.MenuThemeClipName);
            Assert.True(menu.Source.isPlaying);

            // The assertions expect the change to be mid-crossfade after 8 frames, with both
            // volumes between 0.1 and 0.9. By 20 frames it should be finished: GetTrack no longer
            // returns the menu track, the menu track's source has stopped, and the game track is
            // at volume 1.
            music.ChangeCurrentTrack(CreepsMusicAudio.GameThemeClipName, 1f, 0.25f);
            EngineHost.RunFrames(8);
            var game = music.GetTrack(CreepsMusicAudio.GameThemeClipName);
            Assert.InRange(game.Source.volume, 0.1f, 0.9f);
            Assert.InRange(menu.Source.volume, 0.1f, 0.9f);

            EngineHost.RunFrames(12);
            Assert.Null(music.GetTrack(CreepsMusicAudio.MenuThemeClipName));
            Assert.False(menu.Source.isPlaying);
            Assert.Equal(1f, game.Source.volume);
        }
    }
}
