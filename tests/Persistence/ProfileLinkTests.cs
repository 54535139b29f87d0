/*
 * Drives social sign-in through CreepSocialManager against the Play Games stub, checking how the
 * device player is linked, merged and reloaded across simulated launches. Sign-in finishes
 * asynchronously, so tests pump the engine with RunUntil until either a connect log line appears
 * or the current player object changes. start reuses one folder per test instance, so data saved
 * in one simulated launch is read by the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Skins;
using Game.Tests.Core;
using Game.Tests.Monetization;
using GooglePlayGames;
using UnityEngine;
using Xunit;

namespace Game.Tests.Persistence
{
    public class ProfileLinkTests
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "profile-tests", Guid.NewGuid().ToString("N"));
        private readonly List<string> events = new List<string>();

        private void start()
        {
            AdsTests.Start(folder);
            PlayGamesPlatform.ResetAll();
            // The handler is never removed, so each call to start adds another one and a matching
            // log line is recorded once per call made so far.
            Application.logMessageReceived += (condition, stackTrace, type) =>
            {
                if (condition.Contains("Creeps:Players:ConnectedToSocialPlatforms"))
                    events.Add(condition);
            };
        }

        [Fact]
        public void AFirstSignInLinksTheCurrentPlayerAndALaterOneMergesItWithTheDevicePlayer()
        {
            start();
            var player = CreepPlayerManager.Instance.CurrentPlayer;
            SkinHelper.UnlockSkin(SkinType.Mario);

            Singleton<CreepSocialManager>.Instance.Authorize(false);

            // RunUntil keeps pumping until the condition holds, with a limit of 120, and returns
            // false if the limit is reached.
            Assert.True(EngineHost.RunUntil(() => events.Count == 1, 120));
            // A first sign-in keeps the same player object instead of swapping it.
            Assert.Same(player, CreepPlayerManager.Instance.CurrentPlayer);

            // On the next start the device profile comes up first; signing in brings the linked one back.
            start();
            var devicePlayer = CreepPlayerManager.Instance.CurrentPlayer;
            devicePlayer.Rated = true;
            devicePlayer.Coins = 900;
            // Mario was unlocked on the linked profile, so its absence shows this is a separate
            // device player.
            Assert.DoesNotContain(SkinType.Mario, devicePlayer.UnlockedSkins);

            Singleton<CreepSocialManager>.Instance.Authorize(false);

            // Sign-in replaces CurrentPlayer with a new object; the loop waits for that swap.
            Assert.True(EngineHost.RunUntil(() => CreepPlayerManager.Instance.CurrentPlayer != devicePlayer, 120));
            var merged = CreepPlayerManager.Instance.CurrentPlayer;
            Assert.Contains(SkinType.Mario, merged.UnlockedSkins);
            // Rated and 900 coins come from the device player, and Mario comes from the linked
            // profile.
            Assert.True(merged.Rated);
            Assert.Equal(900, merged.Coins);
            // Exactly one connect line was recorded, so no second connect event was logged by the
            // later sign-in.
            Assert.Single(events);
        }

        [Fact]
        public void EachRelaunchSignsBackIntoTheSavedProfileAsItIs()
        {
            start();
            var player = CreepPlayerManager.Instance.CurrentPlayer;
            Singleton<CreepSocialManager>.Instance.Authorize(false);
            Assert.True(EngineHost.RunUntil(() => events.Count == 1, 120));
            // Changed after linking and then written by Quit, so each relaunch must restore these
            // values.
            player.Sound = false;
            player.Music = false;
            AppProcess.Quit();

            for (int i = 0; i < 2; i++)
            {
                start();
                var devicePlayer = CreepPlayerManager.Instance.CurrentPlayer;
                Singleton<CreepSocialManager>.Instance.Authorize(false);
                Assert.True(EngineHost.RunUntil(() => CreepPlayerManager.Instance.CurrentPlayer != devicePlayer, 120));
                Assert.False(CreepPlayerManager.Instance.CurrentPlayer.Sound);
                Assert.False(CreepPlayerManager.Instance.CurrentPlayer.Music);
                AppProcess.Quit();
            }
        }

        [Fact]
        public void ADevicePlayerSavedAfterALinkedProfileComesBackOnTheNextLaunch()
        {
            start();
            Assert.Equal(500, CreepPlayerManager.Instance.CurrentPlayer.Coins);
            Singleton<CreepSocialManager>.Instance.Authorize(false);
            Assert.True(EngineHost.RunUntil(() => events.Count == 1, 120));
            AppProcess.Quit();

            // Second launch: coins are changed on the device player without signing in, and Quit
            // writes them.
            start();
            CreepPlayerManager.Instance.CurrentPlayer.Coins = 900;
            AppProcess.Quit();

            start();
            Assert.Equal(900, CreepPlayerManager.Instance.CurrentPlayer.Coins);
        }
    }
}
