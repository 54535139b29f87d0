/*
 * Checks the game-over offer of skins to try and the session it starts. The second of three slots
 * is chosen, and Try puts its skin on the barrier for one session without unlocking it. The
 * constructor makes a SkinAspect the game controller's only aspect, registers a Game screen with
 * the manager, and builds the offer with three radio buttons and three slots. Dispose destroys the
 * screens root before the scene.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonUI.Buttons.Base;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using Game.Tests.Gameplay;
using UnityEngine;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;

namespace Game.Tests.Shop
{
    /// <summary>
    /// The game-over offer of three locked skins to try, the Game screen it starts and the skin
    /// aspect of the game controller.
    /// </summary>
    public class TrySkinTests : IDisposable
    {
        private readonly GameplayScene scene = GameplayScene.Build();
        private readonly GameObject screens = Root("Screens");
        private readonly TrySkinOfferSubscreen offer;
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private readonly List<ViewSkinSlot> slots = new List<ViewSkinSlot>();

        public TrySkinTests()
        {
            // Each barrier block shows its skin with an animated sprite.
            foreach (var animation in scene.Barier.GetComponentsInChildren<UISpriteAnimation>(true))
                animation.gameObject.AddComponent<UISprite>();
            var skinAspect = Add<SkinAspect>(screens, "SkinAspect");
            Set(skinAspect, "barier", scene.Barier);
            Set(skinAspect, "gameController", scene.Game);
            // With SkinAspect as the controller's only aspect, it is what puts a skin on the
            // barrier when a session starts or resets.
            Set(scene.Game, "gameAspects", new List<GameAspect> { skinAspect });

            var game = Add<GameScreenController>(screens, "Game");
            Set(game, "gameController", scene.Game);
            Set(game, "contents", new List<ViewContent> { Add<ViewContent>(game.gameObject, "Content") });
            var manager = screens.AddComponent<ScreensManager>();
            Set(manager, "screensList", new List<ScreenController> { game });

            offer = Add<TrySkinOfferSubscreen>(screens, "TrySkin");
            var group = Add<RadioButtonGroup>(offer.gameObject, "Radio");
            // Button i and slot i share an index, so clicking buttons[1] chooses the skin in
            // slots[1].
            for (int i = 0; i < 3; i++)
            {
                buttons.Add(Add<CreepRadioButton>(group.gameObject, "Button" + i));
                slots.Add(Add<ViewSkinSlot>(offer.gameObject, "Slot" + i));
                Set(slots[i], "skinAnimation", Add<UISprite>(slots[i].gameObject, "Skin").gameObject.AddComponent<UISpriteAnimation>());
            }
            Set(group, "buttons", buttons);
            Set(offer, "radioButtons", group);
            Set(offer, "slotsView", slots);
            screens.SetActive(true);
            manager.Initialize();
        }

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(screens);
            scene.Dispose();
        }

        [Fact]
        public void TheChosenSkinIsOnTheBarrierForTheSessionTheOfferStarts()
        {
            var player = GameplayScene.Player;
            // The game-over screen brings the stock pack up to date before its offer shows.
            player.ActualizeStock();
            offer.Show();

            // The click on the second button selects it in the group; Try then makes that slot's
            // skin the player's trial skin.
            UICamera.Click(buttons[1].gameObject);
            offer.OnTryButtonClick();

            var trial = player.TrialSkin;
            // The trial skin belongs to the stock pack and stays locked.
            Assert.Equal(slots[1].SkinType, trial);
            Assert.Equal(player.StockSkinPack, SkinTypeHelper.GetPackType(trial));
            Assert.DoesNotContain(trial, player.UnlockedSkins);
            // Try starts the Game screen; once the game resumes, the barrier wears the trial skin
            // with one charge left.
            Assert.True(EngineHost.RunUntil(() => !scene.Game.IsPaused, 120));
            Assert.Equal(trial, scene.Barier.SkinType);
            Assert.Equal(1, player.TrialSkinRemain);

            // The game-over screen starts a new session, which takes the charge left.
            scene.Game.Reset(true);
            // After the reset, the barrier is back on the player's current skin and the charge is
            // used up.
            Assert.Equal(player.CurrentSkin, scene.Barier.SkinType);
            Assert.Equal(0, player.TrialSkinRemain);
        }
    }
}
