/*
 * Plays the first-session tutorial inside a gameplay scene. The constructor adds the teaching
 * widget and its tap surface under one root. It sets their private fields by name to hint objects
 * and to the scene's barrier and creep pool. It appends a teaching aspect to the game controller's
 * private aspect list before any session starts. The test then starts dungeon (0, 0), waits for
 * the lesson pause and presses the surface. It follows the lesson until the surface turns off.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.UI.Teaching;
using UnityEngine;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;

namespace Game.Tests.Gameplay
{
    public class TeachingTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();
        /// <summary>
        /// Parent of the widget, surface, move-block collider and aspect components. Dispose
        /// destroys it.
        /// </summary>
        private readonly GameObject root = Root("Teaching");
        /// <summary>
        /// Kept so the test can check the hint's visibility after the tap.
        /// </summary>
        private readonly GameObject tapToMove;
        private readonly GameObject tapMarker;
        /// <summary>
        /// The tap surface's object: the test presses it, and its deactivation marks the lesson's
        /// end.
        /// </summary>
        private readonly GameObject collider;

        /// <summary>
        /// The game with its teaching aspect and the tutorial overlay: its hints and the tap
        /// surface over the play field.
        /// </summary>
        public TeachingTests()
        {
            var widget = Add<TeachingWidget>(root, "TeachingWidget");
            Set(widget, "tapToMoveMessage", tapToMove = new GameObject("TapToMove"));
            Set(widget, "tapToPassMessage", new GameObject("TapToPass"));
            Set(widget, "rulesMessage", new GameObject("Rules"));
            Set(widget, "tapMarker", tapMarker = new GameObject("TapMarker"));
            Set(widget, "finger", new GameObject("Finger"));
            var surface = Add<TeachingWidgetCollider>(root, "Collider");
            Set(surface, "teachingWidget", widget);
            // The widget holds the surface's own game object, the same one the test presses.
            Set(widget, "collider", collider = surface.gameObject);
            Set(widget, "barier", scene.Barier);
            Set(widget, "barierMoveBlockCollider", Add<BoxCollider>(root, "MoveBlock"));
            // An empty list, so no warning colliders take part.
            Set(widget, "barierWarningCollider", new List<BoxCollider>());
            Set(widget, "creepPool", scene.CreepPool);
            var aspect = Add<TeachingAspect>(root, "TeachingAspect");
            Set(aspect, "teachingWidget", widget);
            ((List<GameAspect>)typeof(GameController).GetField("gameAspects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene.Game)).Add(aspect);
            // Activated only after every reference has been set.
            root.SetActive(true);
        }

        public void Dispose()
        {
            // DestroyImmediate removes the tutorial objects at once, before the scene itself is
            // disposed.
            UnityEngine.Object.DestroyImmediate(root);
            scene.Dispose();
        }

        [Fact]
        public void TheFirstSessionWaitsForATapOnTheLessonThenPlaysIt()
        {
            scene.StartSession(new DungeonPosition(0, 0));

            // The player is already flagged as having completed teaching right after the session
            // starts, before the lesson has played.
            Assert.True(GameplayScene.Player.TeachingComplite);
            // Within 1.5 s the lesson pauses the game and shows its hint and marker.
            Assert.True(GameplayScene.PlayUntil(() => scene.Game.IsPaused, 1.5f));
            Assert.True(tapToMove.activeSelf);
            Assert.True(tapMarker.activeSelf);

            // A press and release on the surface is the lesson's tap, and it moves the barrier to
            // the right.
            UICamera.Press(collider);
            UICamera.Release();

            Assert.Equal(BarierState.Right, scene.Barier.BarierState);
            // The marker hides within 0.1 s of the tap. The game resumes within 2 s after that.
            Assert.True(GameplayScene.PlayUntil(() => !tapMarker.activeSelf, 0.1f));
            Assert.True(GameplayScene.PlayUntil(() => !scene.Game.IsPaused, 2f));
            Assert.False(tapToMove.activeSelf);
            // The lesson's row passes where the barrier stood.
            Assert.True(GameplayScene.PlayUntil(() => !collider.activeSelf, 9f));
            // By the time the surface turns off, the session score is 5.
            Assert.Equal(5, scene.Game.SessionData.Score);
        }
    }
}
