/*
 * Plays a session in which the daily word is one letter short, catches that letter with simulated
 * taps, and checks that the bonus round starts and later hands play back to the default mode. The
 * constructor adds a daily mission aspect, with its word, message and countdown widgets, to the
 * GameplayScene's controller. It appends the aspect by reflection to the controller's private
 * gameAspects list, next to the score aspect Build put there. It also forces the device's
 * TotalSessions to 2, and Dispose restores the saved count before unloading the scene, so this
 * shared statistic does not carry into other tests.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Models.GameScenarios;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using UnityEngine;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;

namespace Game.Tests.Gameplay
{
    public class DailyWordTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();
        /// <summary>
        /// A field initializer runs before the constructor body, so this captures the session count
        /// before the constructor overwrites it with 2.
        /// </summary>
        private readonly int totalSessions = DeviceFileSingleton.Instance.Statistic.TotalSessions;

        /// <summary>
        /// The game with its daily mission aspect and the word banner it drops; the device has
        /// seen two sessions, so letters come.
        /// </summary>
        public DailyWordTests()
        {
            var game = scene.Game;
            var aspect = Add<DailyMissionAspect>(game.gameObject, "DailyMissionAspect");
            var word = Add<WordWidget>(game.gameObject, "WordWidget");
            Set(word, "targetWordLabel", Add<UILabel>(word.gameObject, "Target"));
            Set(word, "currentWordLabel", Add<UILabel>(word.gameObject, "Current"));
            Set(word, "message", new GameObject("Message"));
            var countdown = Add<CountdownWidget>(game.gameObject, "Countdown");
            Set(countdown, "digit", Add<UILabel>(countdown.gameObject, "Digit"));
            Set(countdown, "digitShadow", Add<UILabel>(countdown.gameObject, "Shadow"));
            Set(aspect, "wordWidget", word);
            Set(aspect, "messageWidget", game.MessageWidget);
            Set(aspect, "countdownWidget", countdown);
            Set(aspect, "gameController", game);
            ((List<GameAspect>)typeof(GameController).GetField("gameAspects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game)).Add(aspect);
            DeviceFileSingleton.Instance.Statistic.TotalSessions = 2;
        }

        public void Dispose()
        {
            DeviceFileSingleton.Instance.Statistic.TotalSessions = totalSessions;
            scene.Dispose();
        }

        [Fact]
        public void CatchingTheWordsLastLetterStartsTheBonusRoundThenPlayGoesBack()
        {
            // A fixed seed makes the spawn sequence repeat from run to run, so the letter coin
            // arrives in the same way each time.
            UnityEngine.Random.InitState(3);
            var player = GameplayScene.Player;
            player.ActualizeDailyWord();
            // The current word becomes the target without its last character, so one caught letter
            // completes it; for a five-letter target, four letters are already held.
            player.DailyCurrentWord = player.DailyTargetWord.Substring(0, player.DailyTargetWord.Length - 1);
            scene.StartSession(new DungeonPosition(0, 0));
            // God mode is switched on after the session starts, so creeps reaching the barrier do
            // not end the session before the coin is caught.
            player.GodMode = true;

            // The player taps whenever the letter coin comes down on a line the barrier doesn't cover.
            Assert.True(GameplayScene.PlayUntil(() =>
            {
                // Tap when a CoinFast creep is within 40 units above the fall target and on a line
                // the barrier leaves open. With the barrier Left, that means an odd line; with it
                // Right, an even line.
                if (scene.TakenCreeps.Exists(creep => creep.CreepType == CreepType.CoinFast
                    && creep.transform.position.y < GameplayScene.FallTargetY + 40f && creep.transform.position.y > GameplayScene.FallTargetY
                    && (creep.LineIndex % 2 == 0) != (scene.Barier.BarierState == BarierState.Left)))
                    scene.Tap();
                // Checked every frame after the tap decision, so the loop stops on the first frame
                // the game reports Bonus mode.
                return scene.Game.GameMode == GameMode.Bonus;
            }, 30f));

            // Completing the word copies the target into the current word and sets the scenario's
            // daily-word unlock flag.
            Assert.Equal(player.DailyTargetWord, player.DailyCurrentWord);
            Assert.True(GameScenario.State.DailyWordUnlock);
            // The field is cleared, then the bonus spawner fills it until the round's time is up.
            Assert.Empty(scene.TakenCreeps);
            Assert.True(GameplayScene.PlayUntil(() => scene.TakenCreeps.Count > 0, 5f));
            // The bonus round is given up to 35 s of game time to end and return the game to
            // Default mode.
            Assert.True(GameplayScene.PlayUntil(() => scene.Game.GameMode == GameMode.Default, 35f));
        }
    }
}
