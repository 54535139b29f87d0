/*
 * Drives the ad manager and the aspect layer against a local game server. Start resets the engine
 * host and registers what the boot needs: configs, the version manager, the platform
 * configuration, a silent music prefab and the overlay prefab. StartServer copies the stub server
 * data into the persistent folder, rewrites the monetization var, serves it and publishes its
 * address through an environment variable. The constructor then waits for the banner to be ready
 * and records each later provider response. This lets the tests compare the exact sequence of
 * rewarded, interstitial and banner results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Datas.NonRetentive;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.CommonImpl.Configuration;
using Assets.Scripts.CommonImpl.PlatformConfigurations;
using Assets.Scripts.CommonImpl.VarServers;
using Assets.Scripts.Scenes.MainScene.Screens;
using Game.Tests.Persistence;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests.Monetization
{
    public class AdsTests : IDisposable
    {
        /// <summary>
        /// Static, so it counts server starts over the whole run. Each start adds one more minute
        /// to the monetization file's timestamp, so every start is dated later than the previous
        /// one.
        /// </summary>
        private static int loads;

        private readonly LocalGameServer server;
        /// <summary>
        /// Each entry is the kind, type and success of one provider response, recorded from the end
        /// of the constructor on.
        /// </summary>
        private readonly List<string> responses = new List<string>();

        public AdsTests()
        {
            Start();
            // Both fragments are spliced into the MonetizationVar JSON by StartServer.
            server = StartServer("\"r\": [{\"ap\": [13]}, {\"ap\": [13]}], \"rs\": true, \"b\": [{\"ap\": [13]}]",
                "\"isp\": 2, \"s\": 4, \"d\": 12, \"isc1\": {\"fs\": 1, \"ns\": 1, \"ss\": 2}, \"isc2\": 30");
            // Only the loaded value enables the banner.
            Singleton<CreepVarServerManager>.Instance.TryNothing();
            // Waits 600 frames at most. The constructor fails if the banner never becomes ready.
            Assert.True(EngineHost.RunUntil(() => CreepAdsManager.Instance.IsReadyToShow(AdsKind.Banner, AdsProviderType.Appodeal), 600));
            // Subscribed only after the banner is ready, so the banner's own load is not in
            // responses.
            CreepAdsManager.Instance.OnProviderResponse += (provider, kind, type, success) => responses.Add(kind + " " + type + " " + success);
        }

        public void Dispose()
        {
            // Only the local server is torn down here.
            server.Dispose();
        }

        /// <summary>
        /// What the boot registers before the monetization services are first used; given the
        /// folder of an earlier start, it is a restart of the app.
        /// </summary>
        internal static void Start(string persistentDataPath = null)
        {
            EngineHost.Reset();
            // A Guid without dashes names a fresh folder each time, unless a previous folder is
            // passed in.
            EngineHost.PersistentDataPath = persistentDataPath ?? Path.Combine(Path.GetTempPath(), "monetization-tests", Guid.NewGuid().ToString("N"));
            // Resources are read from the repository's source tree, which RepoRoot finds by
            // walking up from the test binaries.
            EngineHost.ResourcesFolder = Path.Combine(ConfigStorageTests.RepoRoot(), "src", "Assets", "Resources");
            new PixelCreepsConfigInitializer().Init();
            IoCContainer.Register<IAppVersionManager>(new AppVersionManager());
            IoCContainer.Register<IPlatformConfigurationFactory, CreepPlatformConfigurationRegistrator>();

            // No tracks: the themes the screens switch to play nothing.
            var music = EngineHost.NewPrefab("CreepsMusicAudio");
            music.AddComponent<CreepsMusicAudio>().Clips = new List<AudioClip>();
            EngineHost.RegisterPrefab("Prefabs/Common/CreepsMusicAudio", music);

            // The overlay prefab gets its collider locker and request waiter as children, wired
            // into its controller before it is registered under its resource path.
            var overlie = EngineHost.NewPrefab("OverlieRoot");
            var locker = new GameObject("ColliderLocker");
            var waiter = new GameObject("RequestWaiter");
            locker.transform.parent = overlie.transform;
            waiter.transform.parent = overlie.transform;
            var overlieController = overlie.AddComponent<CreepsOverlieSingleton>();
            overlieController.ColliderLocker = locker;
            overlieController.RequestWaiter = waiter;
            EngineHost.RegisterPrefab("Prefabs/Common/OverlieRoot", overlie);
            // Registered after RegisterPrefab, so the prefab singleton can resolve its prefab
            // path.
            IoCContainer.Register<IOverlieController>(PrefabSingleton<CreepsOverlieSingleton, CreepsOverlieSingleton.OverlieSingletonPrefabPath>.Instance);
        }

        /// <summary>
        /// The var server with the shipped values, the MonetizationVar's selection ("ss") and show
        /// ("is") entries replaced. The value is dated after any earlier load of the run, so the
        /// server var loads it again.
        /// </summary>
        internal static LocalGameServer StartServer(string selection, string show)
        {
            var source = Path.Combine(ConfigStorageTests.RepoRoot(), "stubs", "GameServer", "Data");
            var data = Path.Combine(EngineHost.PersistentDataPath, "server");
            // Every stub file is copied with its relative path kept. File.Copy throws if the
            // target exists, so each start needs a fresh persistent folder.
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(data, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // The first file named MonetizationVar anywhere under the copy. Indexing throws if
            // there is none.
            var monetization = Directory.GetFiles(data, "MonetizationVar", SearchOption.AllDirectories)[0];
            // Replaced whole. The ss object gets fixed il and i entries, the caller's selection
            // entries and an empty adn object. The is object gets the caller's show entries.
            File.WriteAllText(monetization, "{\"ss\": {\"il\": [{\"ap\": []}], \"i\": [{\"ap\": [13]}], " + selection + ", \"adn\": {}}, \"is\": {" + show + "}}");
            // ++loads makes this start's timestamp one minute later than the previous start's.
            File.SetLastWriteTimeUtc(monetization, DateTime.UtcNow.AddMinutes(++loads));

            var server = new LocalGameServer(data);
            server.Start();
            // Sets GAME_SERVICE_URL to this server's URL, read in this test process, and returns
            // the running server for the caller to dispose.
            Environment.SetEnvironmentVariable("GAME_SERVICE_URL", server.Url);
            return server;
        }

        [Fact]
        public void ARewardedVideoReportsSuccessAndMovesTheRotationOn()
        {
            // The device file, where the rotation is kept, lives for the whole run.
            var next = 1 - DeviceFileSingleton.Instance.Ads.SelectedRewardedIndex;
            bool? result = null;
            // A non-null operation means the request was taken. The callback fires later with the
            // result.
            var operation = CreepAdsManager.Instance.ShowRewardedAds(success => result = success);

            Assert.NotNull(operation);
            Assert.True(EngineHost.RunUntil(() => result.HasValue, 60));
            Assert.True(result.Value);
            Assert.Equal(next, DeviceFileSingleton.Instance.Ads.SelectedRewardedIndex);
            // Exactly one response: the rewarded video showed and hid with success.
            Assert.Equal(new[] { "Rewarded ShowHide True" }, responses);
        }

        [Fact]
        public void ARewardedVideoReportsFalseWhenNoProviderIsReady()
        {
            bool? first = null;
            bool? second = null;
            // This request starts a video that is still running when the next call comes.
            CreepAdsManager.Instance.ShowRewardedAds(success => first = success);

            // The first video is still showing, so no provider is ready.
            var operation = CreepAdsManager.Instance.ShowRewardedAds(success => second = success);

            // With no provider ready, the call returns null and has already called back with
            // false, before any frame runs.
            Assert.Null(operation);
            Assert.False(second);
            // The test still waits for the first video to report.
            Assert.True(EngineHost.RunUntil(() => first.HasValue, 60));
        }

        [Fact]
        public void TheGameOverInterstitialShowsOnlyWhenItsCriterionPasses()
        {
            // The aspects keep their session counters for the life of their manager.
            var aop = new CreepAOP();
            aop.onInit();
            aop.Advice(CreepJoinPoint.AllServerVarsLoaded, true);
            var ads = DeviceFileSingleton.Instance.Ads;
            // Starts at 0, so each shown interstitial can be seen as one more.
            ads.SetsPerDay = 0;

            // Session step 2 after 1 set: the 1st and 2nd sets are skipped.
            ads.GamePlayDuration = 31;
            for (int set = 1; set <= 2; set++)
            {
                // Each GameStart opens a new set before the game-over try.
                aop.Advice(CreepJoinPoint.GameStart);
                aop.Advice(CreepJoinPoint.TryShowAdsInterstitial, InterstitialAdsShowPosition.AfterGameoverScreenShow);
                Assert.Equal(0, ads.SetsPerDay);
            }

            // 30 s of play are needed; another position never shows.
            aop.Advice(CreepJoinPoint.GameStart);
            ads.GamePlayDuration = 29;
            aop.Advice(CreepJoinPoint.TryShowAdsInterstitial, InterstitialAdsShowPosition.AfterGameoverScreenShow);
            ads.GamePlayDuration = 31;
            aop.Advice(CreepJoinPoint.TryShowAdsInterstitial, InterstitialAdsShowPosition.BeforeGameplayScreenClose);
            Assert.Equal(0, ads.SetsPerDay);

            // Third set, 31 s of play, the right position: the interstitial shows.
            aop.Advice(CreepJoinPoint.TryShowAdsInterstitial, InterstitialAdsShowPosition.AfterGameoverScreenShow);
            Assert.True(EngineHost.RunUntil(() => responses.Count > 0, 60));
            Assert.Equal(new[] { "Interstitial ShowHide True" }, responses);
            // The show raises SetsPerDay, resets the play time to 0 and marks the set as having
            // shown an interstitial.
            Assert.Equal(1, ads.SetsPerDay);
            Assert.Equal(0, ads.GamePlayDuration);
            Assert.True(GameSessionDataSingleton.Instance.GameSetInterstitialShowed);

            // Not twice in a set.
            ads.GamePlayDuration = 31;
            aop.Advice(CreepJoinPoint.TryShowAdsInterstitial, InterstitialAdsShowPosition.AfterGameoverScreenShow);
            // Ten frames give a show time to report, yet the count does not move.
            EngineHost.RunFrames(10);
            Assert.Equal(1, ads.SetsPerDay);

            // 12 sets a day at most.
            ads.SetsPerDay = 12;
            aop.Advice(CreepJoinPoint.GameStart);
            aop.Advice(CreepJoinPoint.GameStart);
            // Two fresh sets later, a count already at the cap still blocks the show, and
            // responses hold only the one interstitial.
            aop.Advice(CreepJoinPoint.TryShowAdsInterstitial, InterstitialAdsShowPosition.AfterGameoverScreenShow);
            EngineHost.RunFrames(10);
            Assert.Equal(12, ads.SetsPerDay);
            Assert.Single(responses);
        }

        [Fact]
        public void TheBannerHidesOnTheGameScreenAndShowsOnHome()
        {
            var banners = new List<string>();
            // A second listener that keeps only type and success, so banner results read as Show
            // or Hide.
            CreepAdsManager.Instance.OnProviderResponse += (provider, kind, type, success) => banners.Add(type + " " + success);

            // Each screen comes once the banner operation before it has ended, as a screen
            // transition takes frames.
            CreepAOP.Instance.Advice(CreepJoinPoint.BeforeShowScreen, ScreenType.Home);
            // Waits until the banner is shown and its kind is no longer busy before the next
            // screen advice.
            Assert.True(EngineHost.RunUntil(() => CreepAdsManager.Instance.ShowedBannerProvider == AdsProviderType.Appodeal, 60));
            Assert.True(EngineHost.RunUntil(() => !CreepAdsManager.Instance.IsAdsKindBusy(AdsKind.Banner), 60));

            CreepAOP.Instance.Advice(CreepJoinPoint.BeforeShowScreen, ScreenType.Game);
            // The game screen hides it, leaving no banner provider shown.
            Assert.True(EngineHost.RunUntil(() => CreepAdsManager.Instance.ShowedBannerProvider == AdsProviderType.Undefined, 60));
            Assert.True(EngineHost.RunUntil(() => !CreepAdsManager.Instance.IsAdsKindBusy(AdsKind.Banner), 60));

            // Hiding the game screen shows the banner again.
            CreepAOP.Instance.Advice(CreepJoinPoint.AfterHideScreen, ScreenType.Game);
            Assert.True(EngineHost.RunUntil(() => CreepAdsManager.Instance.ShowedBannerProvider == AdsProviderType.Appodeal, 60));
            Assert.Equal(new[] { "Show True", "Hide True", "Show True" }, banners);
        }

        [Fact]
        public void EachBannerRequestAnswersOnceAndARepeatedOneAtOnce()
        {
            var answers = new List<string>();
            CreepAdsManager.Instance.ShowBannerAds(success => answers.Add("first " + success));
            CreepAdsManager.Instance.ShowBannerAds(success => answers.Add("repeat " + success));

            Assert.True(EngineHost.RunUntil(() => CreepAdsManager.Instance.ShowedBannerProvider == AdsProviderType.Appodeal, 60));
            EngineHost.RunFrames(10);
            // Both requests are made before any frame. The repeat answers first, while the first
            // answers only when the banner appears.
            Assert.Equal(new[] { "repeat True", "first True" }, answers);
        }
    }
}
