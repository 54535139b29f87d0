/*
 * Checks that the sound and music buttons toggle the current player's settings and that the music
 * button also drives the music volume.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.CommonUI.Buttons;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    public class AudioButtonsTests
    {
        public AudioButtonsTests()
        {
            // Sets up the main scene's objects, which provide the player manager and the music
            // audio.
            MainSceneObjects.Start();
        }

        [Fact]
        public void TheSoundAndMusicButtonsFlipThePlayersSettings()
        {
            var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            var sound = new GameObject("SoundButton").AddComponent<SoundButton>();
            var music = new GameObject("MusicButton").AddComponent<MusicButton>();

            UICamera.Click(sound.gameObject);
            UICamera.Click(music.gameObject);

            Assert.False(player.Sound);
            Assert.False(player.Music);
            Assert.Equal(0f, CreepsMusicAudio.Instance.VolumeAdjusting);

            // A second music click turns music back on and the volume to 1, while sound stays off.
            UICamera.Click(music.gameObject);

            Assert.False(player.Sound);
            Assert.True(player.Music);
            Assert.Equal(1f, CreepsMusicAudio.Instance.VolumeAdjusting);
        }
    }
}
