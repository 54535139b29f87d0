/*
 * Starts the game's server-var loading against a LocalGameServer that serves a copy of stub data
 * from a per-test temporary folder. The tests then run frames until an aspect sees the
 * AllServerVarsLoaded join point, and check the loaded singletons and logged messages. The
 * constructor resets engine statics and registrations, copies and edits the data, starts the
 * server and publishes its URL through GAME_SERVICE_URL. Dispose undoes each of these. Test bodies
 * change the served files, or stop the server, before touching CreepVarServerManager.Instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.Extensions.Dravonex.ArgoVarServer;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.PriteLor.Scripts.Core.ServerAssets.Updaters.Ads;
using Assets.Scripts.Common.Datas.ServerVars;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.CommonImpl.Configuration;
using Assets.Scripts.CommonImpl.PlatformConfigurations;
using Assets.Scripts.CommonImpl.VarServers;
using DravonexFramework;
using GameServer;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests.VarServer
{
    public class VarServerTests : IDisposable
    {
        /// <summary>
        /// Folder under the data folder whose files the tests edit. GameConfig, MonetizationVar and
        /// isenable are all read from here.
        /// </summary>
        private const string CATALOG = "pixel-creeps-android-vars-1-0";

        /// <summary>
        /// Static because it is registered once with DebugController in the static constructor.
        /// startProgram clears its messages for each test.
        /// </summary>
        private static readonly TestLogger logger = new TestLogger();

        /// <summary>
        /// A fresh GUID per test instance gives each test its own device and server folders, so
        /// edits and downloads never leak between tests.
        /// </summary>
        private readonly string persistentDataPath = Path.Combine(Path.GetTempPath(), "vars-" + Guid.NewGuid().ToString("N"));
        private readonly string dataFolder;
        private readonly LocalGameServer server;
        /// <summary>
        /// Collects the boolean passed with each AllServerVarsLoaded advice. An empty list means
        /// the join point never fired.
        /// </summary>
        private readonly AllVarsLoadedAspect loaded = new AllVarsLoadedAspect();

        static VarServerTests()
        {
            DebugController.RegisterLogger(LogType.Log, logger);
        }

        public VarServerTests()
        {
            // Walks up parent directories from the build output until it reaches the folder
            // containing stubs/GameServer/Data. That folder's src/Assets/Resources then becomes
            // the resources root.
            string repo = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(repo, "stubs", "GameServer", "Data")))
            {
                repo = Path.GetDirectoryName(repo);
            }

            startProgram(Path.Combine(repo, "src", "Assets", "Resources"));

            dataFolder = Path.Combine(persistentDataPath, "server");
            copyFolder(Path.Combine(repo, "stubs", "GameServer", "Data"), dataFolder);
            // The tests read 4 when nothing loads from the server. Writing 7 here makes a
            // successful load visible as a changed FreeSpinCount.
            setFreeSpinCount(Path.Combine(dataFolder, CATALOG, "GameConfig"), 7);

            server = new LocalGameServer(dataFolder);
            server.Start();
            // The server is started before its URL is published. Dispose clears the variable
            // again.
            Environment.SetEnvironmentVariable("GAME_SERVICE_URL", server.Url);
        }

        public void Dispose()
        {
            // Teardown stops the server before deleting the folder it serves from, then resets the
            // engine. The recursive delete also removes anything the tests downloaded.
            server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SERVICE_URL", null);
            EngineHost.Reset();
            Directory.Delete(persistentDataPath, true);
        }

        [Fact]
        public void StartUpLoadFillsGameConfigWithTheServersValueAndSendsAllServerVarsLoaded()
        {
            CreepVarServerManager.Instance.DoNothing();

            // Loading runs on frames, so the test pumps up to 600 frames until the aspect records
            // a result.
            Assert.True(EngineHost.RunUntil(() => loaded.Results.Count > 0, 600));
            Assert.Equal(new[] { true }, loaded.Results);
            Assert.Equal(7, GameConfigSingleton.Instance.GameConfig.FreeSpinCount);
        }

        [Fact]
        public void WithTheServerDownTheDefaultsStayAndTheFailureIsLogged()
        {
            // The server is stopped before the load starts. The expected log prefix "Error: "
            // comes from TestLogger's "type: message" format.
            server.Stop();

            CreepVarServerManager.Instance.DoNothing();
            EngineHost.RunFrames(120);

            Assert.Empty(loaded.Results);
            Assert.Equal(4, GameConfigSingleton.Instance.GameConfig.FreeSpinCount);
            Assert.Contains(logger.Messages, m => m.StartsWith("Error: try auth " + server.Url));
        }

        [Fact]
        public void AMissingValueKeepsItsDefaultAndIsLoggedWhileTheOthersLoad()
        {
            File.Delete(Path.Combine(dataFolder, CATALOG, "GameConfig"));
            string monetization = Path.Combine(dataFolder, CATALOG, "MonetizationVar");
            // GameConfig is removed while MonetizationVar's isc2 changes from 30 to 45. The
            // assertions show that the missing value keeps its default and null LastModified,
            // while the other value still loads as 45.
            File.WriteAllText(monetization, File.ReadAllText(monetization).Replace("\"isc2\": 30", "\"isc2\": 45"));

            CreepVarServerManager.Instance.DoNothing();

            Assert.True(EngineHost.RunUntil(() => loaded.Results.Count > 0, 600));
            Assert.Equal(4, GameConfigSingleton.Instance.GameConfig.FreeSpinCount);
            Assert.Null(GameConfigSingleton.Instance.ServerVar.LastModified);
            Assert.Contains(logger.Messages, m => m.StartsWith("Warning: Error! LoadAzureFileScenarioItem.loadValue(catalogName = " + CATALOG + ", valueName = GameConfig)"));
            Assert.Equal(45, MonetizationServerVarSingleton.Instance.MonetizationConfig.AdsShowStrategyConfig.GameTimeAdsShowCriterionValue);
        }

        [Fact]
        public void ADisabledServerLoadsNothingAndReportsFalse()
        {
            // A served isenable of "0" still produces AllServerVarsLoaded, but carrying false, and
            // nothing is loaded.
            File.WriteAllText(Path.Combine(dataFolder, CATALOG, "isenable"), "0");

            CreepVarServerManager.Instance.DoNothing();

            Assert.True(EngineHost.RunUntil(() => loaded.Results.Count > 0, 600));
            Assert.Equal(new[] { false }, loaded.Results);
            Assert.Equal(4, GameConfigSingleton.Instance.GameConfig.FreeSpinCount);
        }

        [Fact]
        public void AResumeWithinTheCooldownKeepsTheCachedValueAndOneAfterItReloads()
        {
            EngineHost.IsDebugBuild = false;
            CreepVarServerManager.Instance.DoNothing();
            Assert.True(EngineHost.RunUntil(() => loaded.Results.Count > 0, 600));
            EngineHost.RunFrames(10);
            // After the first load has finished, the served value becomes 9. An immediate
            // background/resume via Pause(true) and Pause(false) must keep 7 and send no second
            // result.
            setFreeSpinCount(Path.Combine(dataFolder, CATALOG, "GameConfig"), 9);

            EngineHost.Pause(true);
            EngineHost.Pause(false);
            EngineHost.RunFrames(120);

            Assert.Equal(new[] { true }, loaded.Results);
            Assert.Equal(7, GameConfigSingleton.Instance.GameConfig.FreeSpinCount);

            // Moving the last load time six minutes back makes the next resume reload. So the
            // cooldown is longer than the gap between the load and the first resume, and at most
            // six minutes.
            DeviceConfigSingleton<ServerVarCacheSingletone>.Instance.VarsLastLoading = DateTime.UtcNow.AddMinutes(-6);
            EngineHost.Pause(true);
            EngineHost.Pause(false);

            Assert.True(EngineHost.RunUntil(() => loaded.Results.Count > 1, 600));
            Assert.Equal(9, GameConfigSingleton.Instance.GameConfig.FreeSpinCount);
        }

        [Fact]
        public void AnABTestVarTakesTheOptionTheServerGives()
        {
            // The extra isenable line names GameConfig with ALL. The served option file is
            // ValueOptions/GameConfig/1.0/ALL/B, and the assertions expect option B's value 11
            // with ValueName "B" and ValueGeo "ALL".
            File.WriteAllText(Path.Combine(dataFolder, CATALOG, "isenable"), "1\n#GameConfig|ALL");
            string optionFile = Path.Combine(dataFolder, "ValueOptions", "GameConfig", "1.0", "ALL", "B");
            Directory.CreateDirectory(Path.GetDirectoryName(optionFile));
            File.Copy(Path.Combine(dataFolder, CATALOG, "GameConfig"), optionFile);
            setFreeSpinCount(optionFile, 11);

            CreepVarServerManager.Instance.DoNothing();

            Assert.True(EngineHost.RunUntil(() => loaded.Results.Count > 0, 600));
            ServerVar<GameConfig> gameConfig = GameConfigSingleton.Instance.ServerVar;
            Assert.Equal(11, gameConfig.Value.FreeSpinCount);
            Assert.Equal("B", gameConfig.ValueName);
            Assert.Equal("ALL", gameConfig.ValueGeo);
        }

        [Fact]
        public void ServerAssetsUpdaterDownloadsAndUnpacksTheZipTheServerServes()
        {
            // The server catalog is ads-googleplay while the updater is given "ads". The served
            // promo file is a zip with one root entry and one nested entry, plus a checksum map.
            string catalog = Path.Combine(dataFolder, "ads-googleplay");
            Directory.CreateDirectory(catalog);
            File.WriteAllText(Path.Combine(catalog, "Checksum.json"), "{\"promo\": \"c1\"}");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(catalog, "promo"))))
            {
                byte[] text = Encoding.UTF8.GetBytes("our other game");
                zip.PutNextEntry(new ZipEntry("banner.txt"));
                zip.Write(text, 0, text.Length);
                zip.PutNextEntry(new ZipEntry("art/banner.txt"));
                zip.Write(text, 0, text.Length);
            }
            // Fails early if startProgram's platform setup did not produce a configuration, before
            // the updater depends on it.
            Assert.NotNull(PlatformSettings.Instance.Configuration);

            GameObject ourGames = new GameObject("OurGames");
            // The object is inactive while the component is added, so Catalog is set before Unity
            // runs the component's activation callbacks.
            ourGames.SetActive(false);
            AdsUpdater updater = ourGames.AddComponent<AdsUpdater>();
            updater.Catalog = "ads";
            ourGames.SetActive(true);

            // The download runs on ServerAssetsManager's own thread, so the frames wait for it in real time.
            Assert.True(EngineHost.RunUntil(() => { Thread.Sleep(10); return updater.Executed; }, 500));
            string bundle = Path.Combine(Application.persistentDataPath, "ads", "promo");
            Assert.Equal("our other game", File.ReadAllText(Path.Combine(bundle, "banner.txt")));
            Assert.Equal("our other game", File.ReadAllText(Path.Combine(bundle, "art", "banner.txt")));
            // The source file has a space after the colon and the saved one does not. So the
            // checksum is written back re-serialised rather than copied byte for byte.
            Assert.Equal("{\"promo\":\"c1\"}", File.ReadAllText(Path.Combine(Application.persistentDataPath, "ads", "Checksum.json")));
        }

        /// <summary>
        /// What a launch of the game starts with: the engine, the device folder, the version manager, the music prefab, the platform
        /// configuration and the join point the test listens on. Statics are cleared as a new
        /// process would have them.
        /// </summary>
        private void startProgram(string resourcesFolder)
        {
            // Reset first, so the paths and prefab registration below apply to a clean engine.
            EngineHost.Reset();
            EngineHost.PersistentDataPath = persistentDataPath;
            EngineHost.ResourcesFolder = resourcesFolder;
            // The music component is registered as a prefab under the resource path
            // Prefabs/Common/CreepsMusicAudio.
            GameObject music = EngineHost.NewPrefab("CreepsMusicAudio");
            music.AddComponent<CreepsMusicAudio>();
            EngineHost.RegisterPrefab("Prefabs/Common/CreepsMusicAudio", music);
            IoCContainer.Register<IAppVersionManager>(new AppVersionManager());
            new PixelCreepsConfigInitializer().Init();
            // Each singleton keeps its object in a private static "instance" field. Nulling it
            // makes the next Instance access build a new one, as a new process would.
            clearStatic(typeof(ServerVarSingleton<GameConfigSingleton, GameConfig>), "instance");
            clearStatic(typeof(ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>), "instance");
            clearStatic(typeof(DeviceConfigSingleton<ServerVarCacheSingletone>), "instance");
            IoCContainer.Register<IPlatformConfigurationFactory, CreepPlatformConfigurationRegistrator>();
            // Registers this test's aspect so AllServerVarsLoaded reaches loaded.Results.
            AOPManager<CreepAOP, CreepJoinPoint>.Instance.RegisterAspect(loaded);
            // The logger is shared by every test, so messages from earlier tests and from the
            // setup above are dropped.
            logger.Messages.Clear();
        }

        private static void clearStatic(Type type, string field)
        {
            // If the field name does not match, GetField returns null and this line throws
            // NullReferenceException. Passing null as the target is what makes SetValue write the
            // static field.
            type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static void setFreeSpinCount(string gameConfigFile, int freeSpinCount)
        {
            // The file is parsed, its "f2" key is replaced, and the file is rewritten in JObject's
            // indented form. The tests show f2 arriving as FreeSpinCount.
            JObject gameConfig = JObject.Parse(File.ReadAllText(gameConfigFile));
            gameConfig["f2"] = freeSpinCount;
            File.WriteAllText(gameConfigFile, gameConfig.ToString());
        }

        private static void copyFolder(string from, string to)
        {
            // Copies every file at any depth and keeps paths relative to from. CreateDirectory is
            // a no-op for folders that exist. File.Copy throws if a target exists, which the fresh
            // GUID folder prevents.
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        private class TestLogger : IDebugLogger
        {
            public readonly List<string> Messages = new List<string>();

            public void Log(LogType logType, string message, UnityEngine.Object context)
            {
                // Formats entries as "type: message", the prefix the assertions match, such as
                // "Error: " or "Warning: ".
                Messages.Add(logType + ": " + message);
            }
        }

        /// <summary>
        /// Listens only for AllServerVarsLoaded. Each advice appends the cast of its first
        /// argument, so that argument must be a bool or the cast throws.
        /// </summary>
        private class AllVarsLoadedAspect : IAOPAspect<CreepJoinPoint>
        {
            public readonly List<bool> Results = new List<bool>();

            public HashSet<CreepJoinPoint> Pointcut { get; } = new HashSet<CreepJoinPoint> { CreepJoinPoint.AllServerVarsLoaded };

            public void OnRegister() { }

            public void OnAdvice(CreepJoinPoint joinPoint, params object[] args)
            {
                Results.Add((bool)args[0]);
            }
        }
    }
}
