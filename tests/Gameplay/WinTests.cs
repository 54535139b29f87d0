/*
 * Tests the end of a won dungeon. Stars are stored for the position, and progress moves forward
 * only when the furthest dungeon is won. The level clock follows fixed steps. winAt starts a
 * god-mode session and plays until the player holds stars for the position. Its 40 s limit is
 * longer than either level.
 */
using System;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using UnityEngine;
using Xunit;

namespace Game.Tests.Gameplay
{
    /// <summary>
    /// Dungeon levels (0,0) and (0,1) last 30 s and 32 s and end with no boss the location holds,
    /// so the win follows the level's time.
    /// </summary>
    public class WinTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();

        public void Dispose()
        {
            scene.Dispose();
        }

        private void winAt(DungeonPosition position)
        {
            scene.StartSession(position);
            GameplayScene.Player.GodMode = true;
            // Stars above zero for the position are how a win is detected here.
            Assert.True(GameplayScene.PlayUntil(() => GameplayScene.Player.GetDungeonStars(position) > 0, 40f));
        }

        [Fact]
        public void WinningTheFurthestDungeonStoresItsStarsAndOpensTheNext()
        {
            winAt(new DungeonPosition(0, 0));

            // The stars saved for the dungeon are the ones the session computed.
            Assert.Equal(scene.Game.SessionData.Stars, GameplayScene.Player.GetDungeonStars(new DungeonPosition(0, 0)));
            // Winning (0, 0) while it is the furthest position opens (0, 1).
            Assert.Equal(new DungeonPosition(0, 1), GameplayScene.Player.LastDungeonPosition);
            // After a win the game is paused.
            Assert.True(scene.Game.IsPaused);
        }

        [Fact]
        public void TheLevelClockCountsEachFixedStepOfGameTime()
        {
            scene.StartSession(new DungeonPosition(0, 0));
            GameplayScene.Player.GodMode = true;
            var fixedTime = Time.fixedTime;
            // 300 frames produce 250 fixed steps under this host.
            EngineHost.RunFrames(300);

            var steps = Mathf.RoundToInt((Time.fixedTime - fixedTime) / Time.fixedDeltaTime);
            Assert.Equal(250, steps);
            // NormalDuration must equal the fixed steps times the fixed delta, to 3 decimals, so
            // it grows per fixed step, not per frame.
            Assert.Equal(steps * Time.fixedDeltaTime, scene.Game.SessionData.NormalDuration, 3);
        }

        [Fact]
        public void WinningAnEarlierDungeonAgainLeavesTheProgress()
        {
            // Progress is first pushed to (0, 3), so the later win at (0, 1) lies behind it and
            // must leave it there.
            GameplayScene.Player.TryUpdateProgress(new DungeonPosition(0, 3), false);

            winAt(new DungeonPosition(0, 1));

            Assert.Equal(new DungeonPosition(0, 3), GameplayScene.Player.LastDungeonPosition);
        }
    }
}
