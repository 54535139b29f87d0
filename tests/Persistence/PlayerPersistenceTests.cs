/*
 * Checks that CreepPlayerManager's current player survives simulated relaunches. The constructor
 * gives each test a new data folder and runs start. restart repeats Reset followed by start, so
 * whatever the next boot reads has to come from saved data. start is internal and is reused by the
 * rules, resume and skin tests as their common boot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.CommonImpl.Configuration;
using Game.Tests.Core;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

namespace Game.Tests.Persistence
{
    public class PlayerPersistenceTests
    {
        public PlayerPersistenceTests()
        {
            EngineHost.Reset();
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "config-tests", Guid.NewGuid().ToString("N"));
            start();
        }

        /// <summary>
        /// What the boot does before the player is first used, on the same PlayerPrefs file.
        /// </summary>
        internal static void start()
        {
            // Points resources at the repo's src/Assets/Resources folder so the shipped
            // configuration is loaded.
            EngineHost.ResourcesFolder = Path.Combine(ConfigStorageTests.RepoRoot(), "src", "Assets", "Resources");
            new PixelCreepsConfigInitializer().Init();
            IoCContainer.Register<IAppVersionManager>(new AppVersionManager());
            var music = EngineHost.NewPrefab("CreepsMusicAudio");
            music.AddComponent<CreepsMusicAudio>();
            EngineHost.RegisterPrefab("Prefabs/Common/CreepsMusicAudio", music);
        }

        private static void restart()
        {
            EngineHost.Reset();
            start();
        }

        [Fact]
        public void ANewPlayerGetsTheDefaultsAndReadsBackEqualAfterARestart()
        {
            var player = CreepPlayerManager.Instance.CurrentPlayer;
            // A new player starts with 500 coins and only the Default skin unlocked.
            Assert.Equal(500, player.Coins);
            Assert.Equal(SkinType.Default, player.CurrentSkin);
            Assert.Equal(new[] { SkinType.Default }, player.UnlockedSkins);

            player.Coins = 640;
            CreepPlayerManager.Instance.SaveCurrentPlayer();
            // The JSON is captured before restart. Comparing whole JSON strings afterwards checks
            // every serialized field, not only Coins.
            var saved = JsonConvert.SerializeObject(player);
            restart();

            Assert.Equal(saved, JsonConvert.SerializeObject(CreepPlayerManager.Instance.CurrentPlayer));
        }

        [Fact]
        public void AnUnreadableSavedPlayerLoadsAsANewOne()
        {
            CreepPlayerManager.Instance.CurrentPlayer.Coins = 640;
            CreepPlayerManager.Instance.SaveCurrentPlayer();
            // The first stored player path with its extension changed to ".player" is the
            // PlayerPrefs key that holds this player's data.
            var playerData = ConfigManager.LoadConfig<List<string>>(CreepPlayerManager.PlayerDataPathsType)[0];
            PlayerPrefs.SetString(Path.ChangeExtension(playerData, ".player"), "not a player");
            PlayerPrefs.Save();
            restart();

            // 500 is the default, not the saved 640, so the unreadable entry was replaced by a new
            // player.
            Assert.Equal(500, CreepPlayerManager.Instance.CurrentPlayer.Coins);
        }

        [Fact]
        public void ChangesAreKeptWhenTheApplicationPausesOrQuits()
        {
            CreepPlayerManager.Instance.CurrentPlayer.Coins = 900;
            // No explicit save happens here, so 900 can only persist through the pause handling.
            EngineHost.Pause(true);
            restart();

            var player = CreepPlayerManager.Instance.CurrentPlayer;
            Assert.Equal(900, player.Coins);
            Assert.False(player.FirstApplicationSession);

            player.Coins = 100;
            // Same check for quitting: 100 is written only by the quit path.
            AppProcess.Quit();
            restart();

            Assert.Equal(100, CreepPlayerManager.Instance.CurrentPlayer.Coins);
        }
    }
}
