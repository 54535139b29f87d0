/*
 * Drives CreepSocialManager against the Google Play Games plugin, reset before each test, to check
 * sign-in, leaderboard sync with the player's dungeon position, showing leaderboards and rating.
 * The test class registers itself as a framework logger, so messages written through
 * DebugController land in the same log as Unity's own messages. Tests wait either on log lines or
 * on the leaderboard's top score. Scores are dungeon position codes: DungeonPosition(0, 3) is
 * pushed as 3.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using DravonexFramework;
using Game.Tests.Monetization;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using GameScene = Assets.Scripts.Scenes.Game;

namespace Game.Tests.Social
{
    public class CreepSocialManagerTests : IDebugLogger
    {
        // CreepGooglePlaySocialSettings' Score leaderboard.
        private const string LevelLeaderboard = "YOUR_SCORE_LEADERBOARD_ID";

        private readonly List<string> log = new List<string>();

        public CreepSocialManagerTests()
        {
            AdsTests.Start();
            // Each test starts with the plugin reset, so no sign-in or score carries over.
            PlayGamesPlatform.ResetAll();
            Application.logMessageReceived += (condition, stackTrace, type) => log.Add(condition);
            // Registering for LogType.Log sends the framework's messages to Log below, next to the
            // Unity messages added by the handler above.
            DebugController.RegisterLogger(LogType.Log, this);
        }

        /// <summary>
        /// The framework's log, which the game writes its request results to.
        /// </summary>
        public void Log(LogType logType, string message, UnityEngine.Object context)
        {
            log.Add(message);
        }

        /// <summary>
        /// Returns the level leaderboard's top score, or -1 when it has none; the value counts only
        /// if LoadScores calls back before it returns, so a later callback leaves -1 and the
        /// RunUntil callers try again on the next frame.
        /// </summary>
        private static long boardScore()
        {
            long value = -1;
            PlayGamesPlatform.Instance.LoadScores(LevelLeaderboard, scores =>
            {
                if (scores.Length > 0)
                    value = scores[0].value;
            });
            return value;
        }

        [Fact]
        public void AuthorizeSignsInAndPushesTheLastDungeonPositionCode()
        {
            // Another device of the same account reached only dungeon 1.
            PlayGamesPlatform.Instance.localUser.Authenticate(ok => { });
            // Signing in and reporting 1 directly through the plugin seeds the board before the
            // manager authorizes.
            PlayGamesPlatform.Instance.ReportScore(1, LevelLeaderboard, ok => { });
            Singleton<GameScene>.Instance.Player.LastDungeonPosition = new DungeonPosition(0, 3);

            // Authorize must end with the board at the player's code of 3, the current user's ID
            // as local_player, and a success line for the score update.
            Singleton<CreepSocialManager>.Instance.Authorize(false);

            Assert.True(EngineHost.RunUntil(() => boardScore() == 3, 120));
            Assert.Equal("local_player", Singleton<CreepSocialManager>.Instance.GetCurrentUser(SocialPlatformType.GooglePlay).ID);
            Assert.True(EngineHost.RunUntil(() => log.Contains("updateScore[GooglePlay] is succeeded"), 60));
        }

        [Fact]
        public void AuthorizeAdoptsAHigherLeaderboardScoreAndDoesNotPushTheLowerOne()
        {
            // Another device of the same account reached dungeon 2.
            PlayGamesPlatform.Instance.localUser.Authenticate(ok => { });
            PlayGamesPlatform.Instance.ReportScore(2, LevelLeaderboard, ok => { });
            var player = Singleton<GameScene>.Instance.Player;
            player.LastDungeonPosition = new DungeonPosition(0, 1);

            Singleton<CreepSocialManager>.Instance.Authorize(false);

            // Here the board's 2 beats the player's code of 1, so the player's position is raised
            // to code 2; the 10 extra frames give any report of 1 time to show in the log.
            Assert.True(EngineHost.RunUntil(() => player.LastDungeonPosition.ToCode() == 2, 120));
            EngineHost.RunFrames(10);
            Assert.Equal(2, boardScore());
            Assert.DoesNotContain(log, line => line.Contains("ReportScore: score=1,"));
        }

        [Fact]
        public void NewProgressIsPushedOnlyForAnAlreadySignedInPlayer()
        {
            var player = Singleton<GameScene>.Instance.Player;

            // TryUpdateProgress accepts 2, but with no one signed in nothing is reported; after
            // Authorize the board holds 2, and a later update to 4 reaches it within 120 frames.
            Assert.True(player.TryUpdateProgress(2));
            EngineHost.RunFrames(10);
            Assert.False(UnityEngine.Social.localUser.authenticated);
            Assert.DoesNotContain(log, line => line.Contains("ReportScore"));

            Singleton<CreepSocialManager>.Instance.Authorize(false);
            Assert.True(EngineHost.RunUntil(() => boardScore() == 2, 120));
            Assert.True(player.TryUpdateProgress(4));
            Assert.True(EngineHost.RunUntil(() => boardScore() == 4, 120));
        }

        [Fact]
        public void ShowLeaderboardsSignsInAndOpensTheLevelLeaderboardWhileTheWaiterShows()
        {
            // ShowLeaderboards signs in and opens the level leaderboard; the overlay's request
            // waiter is still up at that point and goes down within 120 frames.
            Singleton<CreepSocialManager>.Instance.ShowLeaderboards();

            Assert.True(EngineHost.RunUntil(() => log.Contains(" [Play Games Plugin] ShowLeaderboardUI: " + LevelLeaderboard), 120));
            Assert.True(UnityEngine.Social.localUser.authenticated);
            Assert.True(CreepsOverlieSingleton.Instance.RequestWaiter.activeSelf);
            Assert.True(EngineHost.RunUntil(() => !CreepsOverlieSingleton.Instance.RequestWaiter.activeSelf, 120));
        }

        [Fact]
        public void RateOpensTheStorePageAndKeepsRatedFromTheResult()
        {
            var player = Singleton<GameScene>.Instance.Player;
            // Rated is cleared first, so the test shows that Rate sets it once the store page has
            // been opened through Application.OpenURL.
            player.Rated = false;

            Singleton<CreepSocialManager>.Instance.Rate();

            EngineHost.RunFrames(5);
            Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=com.ellarix.pixeldrop", log);
            Assert.True(player.Rated);
        }
    }
}
