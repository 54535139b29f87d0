/*
 * Checks what pausing and resuming do to the game scene's player and the device statistics.
 * Pausing adds one session, renews an expired daily mission and leaves coins unchanged. Resuming
 * moves the stored award into the coin balance without counting another session.
 */
using System;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.ServerVarSingletones;
using UnityEngine;
using Xunit;
using GameScene = Assets.Scripts.Scenes.Game;

namespace Game.Tests.Persistence
{
    public class ResumeTests
    {
        [Fact]
        public void PausingCountsASessionAndResumingPaysTheStoredAward()
        {
            EngineHost.Reset();
            EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "config-tests", Guid.NewGuid().ToString("N"));
            PlayerPersistenceTests.start();
            var player = Singleton<GameScene>.Instance.Player;
            player.AwardStorage.Coins = 40;
            // Expired by one minute, so the pause is expected to renew it.
            player.DailyMissionDateTime = DateTime.UtcNow - GameConfigSingleton.Instance.GameConfig.DailyMissionDuration - TimeSpan.FromMinutes(1);
            var statistic = DeviceConfigSingleton<DeviceFileSingleton>.Instance.Statistic;
            var sessions = statistic.TotalSessions;

            EngineHost.Pause(true);

            Assert.Equal(sessions + 1, statistic.TotalSessions);
            // Still the default 500: the 40 stored coins are not paid on pause.
            Assert.Equal(500, player.Coins);
            Assert.True(player.DailyMissionDateTime > DateTime.UtcNow - TimeSpan.FromMinutes(1));

            EngineHost.Pause(false);

            // Resuming pays the stored award: 500 + 40 = 540, and AwardStorage is emptied.
            Assert.Equal(540, player.Coins);
            Assert.Equal(0, player.AwardStorage.Coins);
            Assert.Equal(sessions + 1, statistic.TotalSessions);
        }
    }
}
