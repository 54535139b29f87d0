/*
 * Checks that the debug god mode button turns god mode on and that starting a new game session
 * turns it off. The button is built on its own Debug root with two tap animations assigned through
 * Set. The gameplay scene is built per test and disposed afterwards.
 */
using System;
using Assets.Scripts.CommonUI.AnimatonProviders.Impl;
using Assets.Scripts.CommonUI.Buttons;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Game.Tests.Gameplay;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;

namespace Game.Tests.Shop
{
    public class GodModeButtonTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();

        public void Dispose()
        {
            scene.Dispose();
        }

        [Fact]
        public void TheDebugButtonTurnsGodModeOnUntilTheNextGameStarts()
        {
            var root = Root("Debug");
            var button = Add<GodModeButton>(root, "GodModeButton");
            Set(button, "enableAnimation", button.gameObject.AddComponent<SimpleTap>());
            Set(button, "disableAnimation", button.gameObject.AddComponent<SimpleTap>());
            // The root is activated only after the animation fields are filled.
            root.SetActive(true);

            UICamera.Click(button.gameObject);
            Assert.True(GameplayScene.Player.GodMode);

            // Starting a session at position (0, 0) is what clears god mode.
            scene.StartSession(new DungeonPosition(0, 0));
            Assert.False(GameplayScene.Player.GodMode);
        }
    }
}
