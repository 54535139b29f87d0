using System;
using System.Collections.Generic;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Audio;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Game.Tests.Gameplay;
using static Game.Tests.Game.ScreensScene;
using UnityEngine;
using Xunit;

namespace Game.Tests.Game
{
    /// <summary>
    /// The screens a play session goes through: Game, the Pause popup and GameOver.
    /// </summary>
    public class PlayScreensTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own scene and Dispose tears
        /// it down.
        /// </summary>
        private readonly ScreensScene scene = ScreensScene.Build();

        private GameController game
        {
            get { return scene.Gameplay.Game; }
        }

        public void Dispose()
        {
            scene.Dispose();
        }

        /// <summary>
        /// Shows the Game screen and waits up to 120 frames for play to start; the pause tests need
        /// a running session.
        /// </summary>
        private void play()
        {
            scene.Screens.ShowScreen(ScreenType.Game, new GameScreenContext(true));
            Assert.True(EngineHost.RunUntil(() => !game.IsPaused, 120));
        }

        [Fact]
        public void TheGameScreenStartsPlayAfterItsShowAndHidingItStopsPlay()
        {
            // A new player's default skin belongs to no pack; the screen sets the style itself.
            Assert.Equal(SkinType.Default, GameplayScene.Player.CurrentSkin);
            BackgroundStyleSingletone.Instance.CurrentStyle = null;
            var thrown = new List<string>();
            // Exceptions in script callbacks are logged rather than thrown to the test, so they
            // are collected here and checked after play.
            Application.LogCallback onLog = (condition, stackTrace, type) =>
            {
                if (type == LogType.Exception)
                    thrown.Add(condition);
            };
            Application.logMessageReceived += onLog;

            scene.Screens.ShowScreen(ScreenType.Game, new GameScreenContext(true));
            EngineHost.RunFrame();
            Assert.True(game.gameObject.activeSelf);
            // Right after the show the game is still paused; play starts some frames later.
            Assert.True(game.IsPaused);
            Assert.NotNull(CreepsMusicAudio.Instance.GetTrack(CreepsMusicAudio.GameThemeClipName));

            Assert.True(EngineHost.RunUntil(() => !game.IsPaused, 120));
            Creep creep = null;
            // Waits up to 5 s for a dangerous creep, then up to 4 s for it to fall more than 10
            // units, so the field is known to move.
            Assert.True(GameplayScene.PlayUntil(() => (creep = scene.Gameplay.TakenCreeps.Find(c => CreepTypeUtils.IsDangerousCreepType(c.CreepType))) != null, 5f));
            var y = creep.transform.position.y;
            Assert.True(GameplayScene.PlayUntil(() => creep.transform.position.y < y - 10f, 4f));
            Application.logMessageReceived -= onLog;
            Assert.Empty(thrown);

            // Leaving for another screen must pause the game and deactivate its object.
            scene.Screens.ShowScreen(ScreenType.Levels);
            EngineHost.RunFrames(30);
            Assert.True(game.IsPaused);
            Assert.False(game.gameObject.activeSelf);
        }

        [Fact]
        public void PlayInThePausePopupResumesOnlyAfterTheCountdown()
        {
            play();

            game.OnPauseButtonClick();
            EngineHost.RunFrames(30);
            Assert.True(game.IsPaused);
            Assert.True(Shown(scene.Pause));

            // The popup closes within 60 frames while the game stays paused through the countdown.
            scene.Pause.OnPlayButtonClick();
            EngineHost.RunFrames(60);
            Assert.False(Shown(scene.Pause));
            Assert.True(game.IsPaused);
            Assert.True(EngineHost.RunUntil(() => !game.IsPaused, 120));
        }

        [Fact]
        public void BackInThePausePopupLeavesTheSessionForTheLevelsScreen()
        {
            play();
            game.OnPauseButtonClick();
            EngineHost.RunFrames(30);

            scene.Pause.OnBackButtonClick();
            EngineHost.RunFrames(180);

            Assert.False(Shown(scene.Pause));
            Assert.True(Shown(scene.Levels));
            Assert.True(game.IsPaused);
            Assert.False(game.gameObject.activeSelf);
        }

        [Fact]
        public void AWinShowsTheLevelAndItsStarsAndNextPlaysTheFollowingLevel()
        {
            GameplayScene.Player.LastDungeonPosition = new DungeonPosition(0, 1);
            var sets = GameplayScene.Player.TotalSet;

            // A win with 2 shows Star1 but not Star2, and raises the player's TotalSet by exactly
            // one.
            scene.Screens.ShowScreen(ScreenType.GameOver, new GameOverScreenContext(true, 2));
            EngineHost.RunFrames(30);

            Assert.Equal("Level 1", Widget<UILabel>(scene.GameOver, "gameoverCaption").text);
            Assert.True(Widget<Transform>(scene.GameOver, "winContent").gameObject.activeSelf);
            Assert.False(Widget<Transform>(scene.GameOver, "gameoverContent").gameObject.activeSelf);
            var stars = Widget<Transform>(scene.GameOver, "Stars");
            Assert.True(Widget<Transform>(stars, "Star1").gameObject.activeSelf);
            Assert.False(Widget<Transform>(stars, "Star2").gameObject.activeSelf);
            Assert.Equal(sets + 1, GameplayScene.Player.TotalSet);

            Assert.True(Widget<Transform>(scene.GameOver, "nextLevelButton").gameObject.activeSelf);
            scene.GameOver.OnNextPlayButtonClick();
            EngineHost.RunFrames(30);

            Assert.Equal(new DungeonPosition(0, 1), GameplayScene.Player.SelectedDungeonPosition);
            Assert.True(Shown(scene.Game));
        }

        [Fact]
        public void ALossAtTheFurthestLevelShowsNoStarsAndNoNextButton()
        {
            // A loss hides every star even though the context carries 3, and offers no next
            // button.
            scene.Screens.ShowScreen(ScreenType.GameOver, new GameOverScreenContext(false, 3));
            EngineHost.RunFrames(30);

            Assert.True(Widget<Transform>(scene.GameOver, "gameoverContent").gameObject.activeSelf);
            Assert.False(Widget<Transform>(scene.GameOver, "winContent").gameObject.activeSelf);
            Assert.False(Widget<Transform>(Widget<Transform>(scene.GameOver, "Stars"), "Star0").gameObject.activeSelf);
            Assert.False(Widget<Transform>(scene.GameOver, "nextLevelButton").gameObject.activeSelf);
        }
    }
}
