/*
 * Tests config storage as set up by the game's config initializer. It covers the atlas list read
 * from resources, a path list saved and read back, system configs that are never written, and the
 * versioned binary format of PlayerMetaData. Each test starts from a fresh temp folder and its own
 * registered version manager. That lets a test change the PlayerMetaData version and add
 * deserializers for older ones. EngineHost.Reset between a save and a load checks that the data
 * outlives a host restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization;
using Assets.PriteLor.Scripts.Core.Configuration.Storage;
using Assets.Scripts.CommonImpl.Configuration;
using Assets.Scripts.CommonImpl.Players;
using UnityEngine;
using Xunit;

namespace Game.Tests.Persistence
{
    public class ConfigStorageTests
    {
        /// <summary>
        /// Config name under which the list of player data file paths is stored.
        /// </summary>
        private const string PlayerDataPaths = "PlayerDataPaths";

        private readonly AppVersionManager versionManager = new AppVersionManager();
        /// <summary>
        /// Describes a PlayerMetaData kept as versioned binary under meta.playerdata. Every save
        /// and load below uses this info.
        /// </summary>
        private readonly ConfigInfo metaDataInfo = new ConfigInfo { Format = ConfigInitializer.VersionedBinaryPlayerPrefs, Path = "meta.playerdata", ObjectType = typeof(PlayerMetaData) };

        public ConfigStorageTests()
        {
            EngineHost.Reset();
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "config-tests", Guid.NewGuid().ToString("N"));
            EngineHost.ResourcesFolder = Path.Combine(RepoRoot(), "src", "Assets", "Resources");
            new PixelCreepsConfigInitializer().Init();
            // The test keeps this instance to set PlayerMetaData versions and deserializers.
            IoCContainer.Register<IAppVersionManager>(versionManager);
        }

        internal static string RepoRoot()
        {
            // Walks up from the test binaries to the first folder holding src/Assets. If no
            // ancestor has one, dir becomes null at the root and the loop throws.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "src", "Assets")))
                dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>
        /// Reads an older PlayerMetaData layout the way its current reader does.
        /// </summary>
        private class PlayerMetaDataVersion1 : VersionDeserializer<PlayerMetaData>
        {
            /// <summary>
            /// Counts how often loading went through this version-1 path.
            /// </summary>
            public int Calls;

            protected override void Deserialize(PlayerMetaData playerData, BinaryReader reader)
            {
                Calls++;
                // Delegating to the current Deserialize works because the saved bytes were written
                // by the current code while version 1 was registered.
                playerData.Deserialize(reader);
            }
        }

        private static PlayerMetaData newMetaData()
        {
            var playerData = new PlayerMetaData { DeviceID = "device", IsDefault = true };
            // Two ids on one platform, so the read-back shows both survive, not just the last.
            playerData.AddID(SocialPlatformType.GooglePlay, "g-1");
            playerData.AddID(SocialPlatformType.GooglePlay, "g-2");
            return playerData;
        }

        [Fact]
        public void InitReadsTheAtlasListFromResourcesAndKeepsThePathIndexAcrossARestart()
        {
            // The shipped atlas list loads as an empty dictionary rather than null.
            var atlases = ConfigManager.LoadConfig<XmlSerializableDictionary<string, AtlasManager.ArgoAtlasInfo>>("ArgoAtlases");
            Assert.NotNull(atlases);
            Assert.Empty(atlases);

            ConfigManager.SaveConfig(PlayerDataPaths, new List<string> { "a.playerdata", "b.playerdata" });
            // Reset between save and load, so the list must come back from the folder.
            EngineHost.Reset();

            Assert.Equal(new[] { "a.playerdata", "b.playerdata" }, ConfigManager.LoadConfig<List<string>>(PlayerDataPaths));
        }

        [Fact]
        public void SystemConfigsAreNeverWrittenAndUnknownPathsLoadNothing()
        {
            // ArgoAtlases is a system config: this save is dropped, and the load still gives the
            // shipped empty dictionary.
            ConfigManager.SaveConfig("ArgoAtlases", new XmlSerializableDictionary<string, AtlasManager.ArgoAtlasInfo> { { "x", new AtlasManager.ArgoAtlasInfo { Path = "y" } } });

            Assert.Empty(ConfigManager.LoadConfig<XmlSerializableDictionary<string, AtlasManager.ArgoAtlasInfo>>("ArgoAtlases"));
            // An unknown name and a PlayerMetaData never saved both load as null.
            Assert.Null(ConfigManager.LoadConfig("NoSuchConfig"));
            Assert.Null(ConfigManager.Load(metaDataInfo));
        }

        [Fact]
        public void VersionedBinaryReadsBackWhatItWroteAfterARestart()
        {
            var saved = newMetaData();
            ConfigManager.Save(metaDataInfo, saved);
            EngineHost.Reset();

            var loaded = (PlayerMetaData)ConfigManager.Load(metaDataInfo);

            Assert.Equal(saved.Identifier, loaded.Identifier);
            Assert.Equal("device", loaded.DeviceID);
            Assert.True(loaded.IsDefault);
            Assert.True(loaded.ContainsID(SocialPlatformType.GooglePlay, "g-1"));
            Assert.True(loaded.ContainsID(SocialPlatformType.GooglePlay, "g-2"));
        }

        [Fact]
        public void AnOlderVersionReadsThroughItsDeserializerAndOneWithoutIsNotLoaded()
        {
            // The data is written while version 1 is current.
            versionManager.RegisterVersionFor<PlayerMetaData>(1);
            var saved = newMetaData();
            ConfigManager.Save(metaDataInfo, saved);

            // With version 2 current and no deserializer for version 1, the saved data is not
            // loaded and null comes back.
            versionManager.RegisterVersionFor<PlayerMetaData>(2);
            Assert.Null(ConfigManager.Load(metaDataInfo));

            var version1 = new PlayerMetaDataVersion1();
            // Once a version-1 deserializer is registered, the same bytes load through it, called
            // exactly once.
            versionManager.RegisterDeserializerFor(1, version1);
            var loaded = (PlayerMetaData)ConfigManager.Load(metaDataInfo);

            Assert.Equal(1, version1.Calls);
            Assert.Equal(saved.Identifier, loaded.Identifier);
            Assert.True(loaded.ContainsID(SocialPlatformType.GooglePlay, "g-2"));
        }
    }
}
