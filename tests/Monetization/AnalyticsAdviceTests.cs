/*
 * Checks that launch and game-over analytics events are held until the server vars load. Design
 * events are captured from the log. A fresh CreepAOP gets the launch and game-over advices, and
 * nothing may be logged yet. After AllServerVarsLoaded both events must appear, launch first.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using UnityEngine;
using Xunit;

namespace Game.Tests.Monetization
{
    public class AnalyticsAdviceTests : IDisposable
    {
        private readonly List<string> events = new List<string>();

        public AnalyticsAdviceTests()
        {
            AdsTests.Start();
            // The events are seen through their log lines. onLog keeps only those that start with
            // the design-event prefix.
            Application.logMessageReceived += onLog;
        }

        public void Dispose()
        {
            // Unsubscribed so that later tests' log lines do not land in this list.
            Application.logMessageReceived -= onLog;
        }

        private void onLog(string condition, string stackTrace, LogType type)
        {
            if (condition.StartsWith("GameAnalytics design event"))
            {
                events.Add(condition);
            }
        }

        [Fact]
        public void LaunchAndGameOverEventsWaitForTheServerVars()
        {
            // The aspects hold advices back until the vars of their manager have loaded once.
            var aop = new CreepAOP();
            aop.onInit();

            aop.Advice(CreepJoinPoint.ApplicationLaunch, true);
            aop.Advice(CreepJoinPoint.GameOver, new DungeonPosition(0, 0), new GameSessionData());
            Assert.Empty(events);

            aop.Advice(CreepJoinPoint.AllServerVarsLoaded, true);

            // Each event is found by a substring of its line. Their indexes give the order in
            // which the held advices were sent.
            var launch = events.FindIndex(e => e.Contains("_:Engagement:fl"));
            var gameOver = events.FindIndex(e => e.Contains("_:Difficulty:lvl_0:fa"));
            Assert.True(launch >= 0);
            Assert.True(gameOver > launch);
        }
    }
}
