/*
 * Drives a first start of the game on a new device: the StartScreen bootstrap controller boots
 * against a local game server, and the test checks that server vars load, the server's game config
 * is taken, the player signs in on Google Play and is saved on quit. The constructor builds what
 * the boot reaches (a per-test data folder, an edited copy of the server data, two prefabs and the
 * scene), and Dispose tears it down. clearStatics runs at both ends, since tests share one
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Audio;
using DravonexFramework;
using Game.Tests.Core;
using Game.Tests.Persistence;
using GameServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests.Boot
{
    public class BootTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, so saved files from one run never meet another's;
        /// Dispose deletes it with everything in it.
        /// </summary>
        private readonly string persistentDataPath = Path.Combine(Path.GetTempPath(), "boot-tests", Guid.NewGuid().ToString("N"));
        private readonly LocalGameServer server;

        /// <summary>
        /// The host's part of a first start on a new device: empty statics and folder, the game
        /// server with FreeSpinCount 7, StartScreen with its bootstrap controller and the prefabs
        /// the boot loads.
        /// </summary>
        public BootTests()
        {
            EngineHost.Reset();
            EngineHost.PersistentDataPath = persistentDataPath;
            EngineHost.ResourcesFolder = Path.Combine(ConfigStorageTests.RepoRoot(), "src", "Assets", "Resources");
            clearStatics();

            // The server data is copied with its relative layout kept, so the edit below touches
            // only the copy. CreateDirectory runs for each file because File.Copy makes no
            // folders.
            var data = Path.Combine(persistentDataPath, "server");
            var source = Path.Combine(ConfigStorageTests.RepoRoot(), "stubs", "GameServer", "Data");
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(data, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // Takes the first file named GameConfig, and throws if there is none. The test later
            // expects FreeSpinCount to read 7, the value written here under f2.
            var gameConfig = Directory.GetFiles(data, "GameConfig", SearchOption.AllDirectories)[0];
            var value = JObject.Parse(File.ReadAllText(gameConfig));
            value["f2"] = 7;
            File.WriteAllText(gameConfig, value.ToString());
            server = new LocalGameServer(data);
            server.Start();
            // Dispose sets this variable back to null.
            Environment.SetEnvironmentVariable("GAME_SERVICE_URL", server.Url);

            var overlie = EngineHost.NewPrefab("OverlieRoot");
            var overlieController = overlie.AddComponent<CreepsOverlieSingleton>();
            overlieController.ColliderLocker = new GameObject("ColliderLocker");
            overlieController.RequestWaiter = new GameObject("RequestWaiter");
            overlieController.ColliderLocker.transform.parent = overlie.transform;
            overlieController.RequestWaiter.transform.parent = overlie.transform;
            EngineHost.RegisterPrefab("Prefabs/Common/OverlieRoot", overlie);
            var music = EngineHost.NewPrefab("CreepsMusicAudio");
            music.AddComponent<CreepsMusicAudio>();
            EngineHost.RegisterPrefab("Prefabs/Common/CreepsMusicAudio", music);
            // The root starts inactive so that LogLevel and AudioProvider are set before the
            // bootstrap controller's Awake and OnEnable run, which Unity does only once the object
            // is activated.
            EngineHost.RegisterScene("StartScreen", () =>
            {
                var root = new GameObject("StartScreen");
                root.SetActive(false);
                var bootstrap = root.AddComponent<CreepsBootstrapController>();
                bootstrap.LogLevel = LogType.Warning;
                bootstrap.AudioProvider = root.AddComponent<CreepsSoundProvider>();
                root.SetActive(true);
            });
        }

        public void Dispose()
        {
            // Undoes the constructor and resets the log context filters to null, so later tests
            // log every context.
            server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SERVICE_URL", null);
            DebugController.SetAllowedLogContexts(null);
            DebugController.SetAllowedWarningContexts(null);
            DebugController.SetAllowedErrorContexts(null);
            clearStatics();
            Directory.Delete(persistentDataPath, true);
        }

        /// <summary>
        /// The device files and the server value a new process starts without.
        /// </summary>
        private static void clearStatics()
        {
            // Each of the three types keeps a private static field named instance. Setting it to
            // null keeps an earlier test's cached value out of this one, as a new process would.
            foreach (var type in new[] { typeof(ServerVarSingleton<GameConfigSingleton, GameConfig>), typeof(DeviceConfigSingleton<ServerVarCacheSingletone>), typeof(DeviceConfigSingleton<DeviceFileSingleton>) })
            {
                type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        [Fact]
        public void TheBootSavesThePlayerSignsInAndTakesTheServersGameConfig()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("StartScreen");
            EngineHost.RunFrame();
            var varsLoaded = new VarsLoadedAspect();
            AOPManager<CreepAOP, CreepJoinPoint>.Instance.RegisterAspect(varsLoaded);

            // RunUntil, given a limit of 600, must report that the aspect saw AllServerVarsLoaded.
            Assert.True(EngineHost.RunUntil(() => varsLoaded.Sent, 600));
            Assert.Equal(7, GameConfigSingleton.Instance.GameConfig.FreeSpinCount);
            Assert.Equal("local_player", Singleton<CreepSocialManager>.Instance.GetCurrentUser(SocialPlatformType.GooglePlay).ID);

            // Quitting saves; a restart of the engine then reads the player from disk.
            AppProcess.Quit();
            // The player is serialized after the quit and before the reset. It must equal what
            // PlayerPrefs holds under the first player data path with its extension changed; for
            // example, a/p.json gives the key a/p.player.
            var player = JsonConvert.SerializeObject(CreepPlayerManager.Instance.CurrentPlayer);
            EngineHost.Reset();
            var playerData = ConfigManager.LoadConfig<List<string>>(CreepPlayerManager.PlayerDataPathsType)[0];
            Assert.Equal(player, PlayerPrefs.GetString(Path.ChangeExtension(playerData, ".player")));
        }

        /// <summary>
        /// Records whether the AOP manager advised on AllServerVarsLoaded, the only join point in
        /// its pointcut; the arguments are ignored.
        /// </summary>
        private class VarsLoadedAspect : IAOPAspect<CreepJoinPoint>
        {
            public bool Sent;

            public HashSet<CreepJoinPoint> Pointcut { get; } = new HashSet<CreepJoinPoint> { CreepJoinPoint.AllServerVarsLoaded };

            public void OnRegister() { }

            public void OnAdvice(CreepJoinPoint joinPoint, params object[] args)
            {
                Sent = true;
            }
        }
    }
}
