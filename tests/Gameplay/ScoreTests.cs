/*
 * Tests how caught coins reach the player and how a session's coin ratio becomes stars. One test
 * plays a seeded, god-mode session for 25 s and taps the barrier whenever a friendly creep nears
 * the fall target on the wrong side. The other builds a bare GameSessionData and reads its Stars.
 * A fresh gameplay scene is built per test and disposed after it.
 */
using System;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Xunit;

namespace Game.Tests.Gameplay
{
    public class ScoreTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();

        public void Dispose()
        {
            scene.Dispose();
        }

        [Fact]
        public void CoinsTheBarrierCatchesGoToThePlayer()
        {
            // A fixed seed makes the spawns, and so the taps, repeat from run to run.
            UnityEngine.Random.InitState(3);
            // Coins held before the session. The session's caught coins must be added on top of
            // this amount.
            var coins = GameplayScene.Player.Coins;
            scene.StartSession(new DungeonPosition(0, 0));
            // God mode keeps the session running for the full 25 s whatever gets past the barrier.
            GameplayScene.Player.GodMode = true;

            // The player taps whenever a coin comes down on a line the barrier doesn't cover.
            GameplayScene.PlayUntil(() =>
            {
                // A creep counts when it is friendly, within 40 units above FallTargetY, and its
                // line parity disagrees with the barrier side: an even line while the barrier is
                // not Left, or an odd line while it is Left.
                if (scene.TakenCreeps.Exists(creep => CreepTypeUtils.IsFriendlyCreepType(creep.CreepType)
                    && creep.transform.position.y < GameplayScene.FallTargetY + 40f && creep.transform.position.y > GameplayScene.FallTargetY
                    && (creep.LineIndex % 2 == 0) != (scene.Barier.BarierState == BarierState.Left)))
                    scene.Tap();
                // Returning false means play never stops early and always runs the whole time
                // limit.
                return false;
            }, 25f);

            var session = scene.Game.SessionData;
            // The failure message carries the counts, score and pause state, to show why nothing
            // was caught.
            Assert.True(session.TakenCoins > 0, session.TakenCoins + " of " + session.SpawnCoins + " coins " + GameplayScene.Player.Coins + " score " + session.Score + " paused " + scene.Game.IsPaused);
            Assert.Equal(coins + session.TakenCoins, GameplayScene.Player.Coins);
        }

        [Theory]
        [InlineData(20, 20, 3)]
        [InlineData(19, 20, 2)]
        [InlineData(13, 20, 2)]
        [InlineData(12, 20, 1)]
        [InlineData(0, 20, 1)]
        [InlineData(0, 0, 1)]
        public void StarsGoAbove95And60PercentOfTheCoinsCaught(int taken, int spawned, int stars)
        {
            // 20 of 20 is above 95%, giving 3 stars. 19 of 20 is exactly 95%, not above it, giving
            // 2. 13 of 20 is 65%, above 60, giving 2. 12 of 20 is exactly 60%, giving 1. With no
            // coins spawned the rating is still 1.
            var session = new GameSessionData { TakenCoins = taken, SpawnCoins = spawned };

            Assert.Equal(stars, session.Stars);
        }
    }
}
