/*
 * Builds a small main scene in code, with a Home screen and a Packs screen under one
 * ScreensManager, and drives the Packs screen through its public handlers. The tests check labels,
 * which content objects are active, the player's skins and the log. The constructor fills every
 * field the screens read through Set, Objects and Widgets, initializes the manager and waits until
 * Home is showing. Each test then opens Packs through show, which runs frames before and after the
 * switch. A log listener collects every message so purchase outcomes can be matched by text.
 * Dispose unhooks that listener and the content controller's purchase handler, then destroys the
 * scene and resets the store.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.CommonUI;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Scenes.MainScene.Screens.HomeScreen;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent;
using Assets.Scripts.Scenes.MainScene.UI;
using Game.Tests.Monetization;
using UnityEngine;
using Xunit;
using static Game.Tests.Game.MainSceneObjects;
using Store = UnityEngine.Purchasing.StoreHost;

namespace Game.Tests.Shop
{
    /// <summary>
    /// The Packs screen, opened from Home: the packs carousel over the chosen pack's skins, with
    /// the buy or select button of the skin in the middle.
    /// </summary>
    public class PacksTests : IDisposable
    {
        /// <summary>
        /// Every message Unity logs once the constructor has finished, filled by onLog; tests
        /// search it for purchase results and analytics lines.
        /// </summary>
        private readonly List<string> log = new List<string>();
        /// <summary>
        /// Taken once from CreepPlayerManager at construction; tests change its skins and trial
        /// state directly and read them back after the screen acts.
        /// </summary>
        private readonly Player player;
        private readonly GameObject root;
        private readonly ScreensManager screens;
        private readonly ViewContent homeContent;
        private readonly ViewContent packsContent;
        private readonly PacksScreenController packs;
        /// <summary>
        /// Holds both carousels and the select and buy contents; child and label look up objects by
        /// name directly under its transform.
        /// </summary>
        private readonly PacksContentController content;
        private readonly PacksCarousel packsCarousel;

        /// <summary>
        /// Every field is set before root.SetActive(true) and screens.Initialize run, so the
        /// scripts start with a complete object tree.
        /// </summary>
        public PacksTests()
        {
            AdsTests.Start();
            // Resets the store host; the first test relies on its default answer, which declines,
            // and the third sets Paying before buying.
            Store.Reset();
            player = CreepPlayerManager.Instance.CurrentPlayer;
            root = Root("MainScene");

            // Home needs a content, a test-state label backed by a UILabel, a widgets object and a
            // buttons aligner; the tests only use it as the screen to leave from and return to.
            var home = Add<HomeScreenController>(root, "Home");
            homeContent = Add<ViewContent>(home.gameObject, "Content");
            var stateLabel = Add<TestStateLabel>(home.gameObject, "TestState");
            Set(stateLabel, "label", stateLabel.gameObject.AddComponent<UILabel>());
            Set(home, "contents", new List<ViewContent> { homeContent });
            Set(home, "testStateLabel", stateLabel);
            Set(home, "testWidgets", new GameObject("TestWidgets"));
            Set(home, "bottomButtonsAligner", Add<WidgetsAligner>(home.gameObject, "Buttons"));

            // The Packs screen's content controller sits on a child of its own and reaches the
            // screen through packsContentController.
            packs = Add<PacksScreenController>(root, "Packs");
            packsContent = Add<ViewContent>(packs.gameObject, "Content");
            Set(packs, "contents", new List<ViewContent> { packsContent });
            content = Add<PacksContentController>(packs.gameObject, "PacksContent");
            Set(packs, "packsContentController", content);

            // The packs carousel takes its widgets from a pool whose slot prefab carries the three
            // state contents, three price labels and a texture; the widget the third test finds by
            // index is looked up by these same child names.
            packsCarousel = Add<PacksCarousel>(content.gameObject, "PacksCarousel");
            var packWidgets = Add<PackWidgetPull>(packsCarousel.gameObject, "Pool");
            packWidgets.SlotPrefab = EngineHost.NewPrefab("PackWidget").AddComponent<PackWidget>();
            packWidgets.SlotsContainer = packsCarousel.gameObject;
            Objects(packWidgets.SlotPrefab, "purchaseNormalContent", "purchaseSaleContent", "completeContent");
            Widgets<UILabel>(packWidgets.SlotPrefab, "packCost1", "packCost2", "packCostSale");
            Widgets<UITexture>(packWidgets.SlotPrefab, "texture");
            Set(packsCarousel, "packsPool", packWidgets);

            // Each skin widget needs a picture sprite, a sprite animation on a child of its own
            // and a lock object.
            var skinsCarousel = Add<SkinsCarousel>(content.gameObject, "SkinsCarousel");
            var skinWidgets = Add<SkinWidgetPull>(skinsCarousel.gameObject, "Pool");
            skinWidgets.SlotPrefab = EngineHost.NewPrefab("SkinWidget").AddComponent<SkinWidget>();
            skinWidgets.SlotsContainer = skinsCarousel.gameObject;
            Widgets<UISprite>(skinWidgets.SlotPrefab, "skinPicture");
            Set(skinWidgets.SlotPrefab, "skinAnimation", Add<UISprite>(skinWidgets.SlotPrefab.gameObject, "Animation").gameObject.AddComponent<UISpriteAnimation>());
            Objects(skinWidgets.SlotPrefab, "lockPicture");
            Set(skinsCarousel, "skinsPool", skinWidgets);

            Set(content, "packsCarousel", packsCarousel);
            Set(content, "skinsCarousel", skinsCarousel);
            // These four contents switch between selecting an owned skin and buying a skin or a
            // pack; tests read whether they are active through child.
            Objects(content, "skinSelectContent", "skinPurchaseContent", "packPurchaseContent", "packPurchaseSaleContent");
            Widgets<UILabel>(content, "selectedPackName", "selectedPackNameShadow", "selectedSkinName", "selectedSkinNameShadow", "skinCost");

            screens = root.AddComponent<ScreensManager>();
            // The manager knows only these two screens, so ScreenType.Home and ScreenType.Packs
            // are the only targets ShowScreen can reach here.
            Set(screens, "screensList", new List<ScreenController> { home, packs });
            root.SetActive(true);
            screens.Initialize();
            screens.ShowScreen(ScreenType.Home);
            // ShowScreen plays a transition, so the constructor runs frames until Home's content
            // is active, within a limit of 60, and fails otherwise.
            Assert.True(EngineHost.RunUntil(() => homeContent.gameObject.activeSelf, 60));
            // The log hook is attached only after the scene has settled, so messages from startup
            // stay out of log.
            Application.logMessageReceived += onLog;
        }

        public void Dispose()
        {
            // The hooks are removed before the scene is destroyed, so no handler from this run is
            // left on the static log event or on the billing manager.
            Application.logMessageReceived -= onLog;
            // The billing manager outlives this run's scene: the screen's purchase handler goes
            // with the scene, as the next run starts with a manager of its own.
            CreepBillingManager.Instance.OnOwnProduct -= (Action<BillingProduct>)Delegate.CreateDelegate(typeof(Action<BillingProduct>), content, "onPurchase");
            // DestroyImmediate removes the scene at once rather than at the end of a frame, so
            // none of it takes part in later frames.
            UnityEngine.Object.DestroyImmediate(root);
            Store.Reset();
        }

        private void onLog(string condition, string stackTrace, LogType type)
        {
            // Only the message text is kept; the stack trace and log type are dropped.
            log.Add(condition);
        }

        /// <summary>
        /// Gives each named field of the script a child object of its own.
        /// </summary>
        internal static void Objects(Component target, params string[] fields)
        {
            foreach (var field in fields)
            {
                var go = new GameObject(field);
                // Passing false keeps the new object's local transform, so it sits at its parent's
                // origin.
                go.transform.SetParent(target.transform, false);
                Set(target, field, go);
            }
        }

        /// <summary>
        /// Adds a component of type T on a child named after each field and stores that component
        /// in the field; Objects does the same with bare GameObjects.
        /// </summary>
        internal static void Widgets<T>(Component target, params string[] fields) where T : Component
        {
            foreach (var field in fields)
                Set(target, field, Add<T>(target.gameObject, field));
        }

        private GameObject child(string name)
        {
            // Transform.Find with a plain name searches only direct children and returns null on a
            // miss, so a wrong name throws here.
            return content.transform.Find(name).gameObject;
        }

        private string label(string name)
        {
            // Reads the text of the UILabel on the named child of the content controller.
            return content.transform.Find(name).GetComponent<UILabel>().text;
        }

        /// <summary>
        /// Shows the screen from Home, each transition played out.
        /// </summary>
        private void show(PacksScreenContext context)
        {
            // The 30 frames let Home's own transition finish before the switch; the 60 after it
            // give Packs time to show, which the assertion then requires.
            EngineHost.RunFrames(30);
            screens.ShowScreen(ScreenType.Packs, context);
            EngineHost.RunFrames(60);
            Assert.True(packsContent.gameObject.activeSelf);
        }

        [Fact]
        public void ANewPlayersShopOpensOnTheFirstPackWhereTheStoreAsItAnswersSellsNothing()
        {
            // The default skin is in no pack.
            show(new PacksScreenContext(ScreenType.Home));
            // With the default skin in no pack, the screen opens on the first skin of the Forest
            // pack, which the new player does not own, so the buy content is shown.
            var skin = SkinTypeHelper.PacksContent[SkinPackType.Forest][0];
            Assert.Equal(skin, content.SkinType);
            Assert.True(child("skinPurchaseContent").activeSelf);

            content.OnPurchaseSkinButtonClick();
            // Waits until the billing manager is no longer busy, then runs five more frames so the
            // store's answer has reached the screen.
            Assert.True(EngineHost.RunUntil(() => !CreepBillingManager.Instance.Busy, 60));
            EngineHost.RunFrames(5);

            // The declined purchase shows only as a log line ending in ") - declined"; the skin
            // stays locked and the buy content stays up.
            Assert.Contains(log, line => line.Contains(") - declined"));
            Assert.DoesNotContain(skin, player.UnlockedSkins);
            Assert.True(child("skinPurchaseContent").activeSelf);
            // Moving the packs carousel to index 1 shows the Famous pack, whose centred skin is
            // its third, at index 2.
            packsCarousel.MoveToIndex(1);
            Assert.Equal(SkinTypeHelper.GetSkinName(SkinTypeHelper.PacksContent[SkinPackType.Famous][2]), label("selectedSkinName"));
            // A locked skin is not put on.
            packs.OnSelectButtonClick();
            Assert.Equal(SkinType.Default, player.CurrentSkin);
        }

        [Fact]
        public void SelectEquipsTheOwnedSkinShownEndsTheTrialAndGoesBack()
        {
            // The player owns Pika and has one charge of a Leo trial left, so selecting Pika must
            // also clear that charge.
            player.UnlockedSkins.Add(SkinType.Pika);
            player.TrialSkin = SkinType.Leo;
            player.TrialSkinRemain = 1;

            show(new PacksScreenContext(ScreenType.Home, SkinType.Pika));

            Assert.Equal(SkinTypeHelper.GetSkinName(SkinType.Pika), label("selectedSkinName"));
            // An owned skin still shows its localized store price in skinCost, but the select
            // content takes the place of the buy content.
            Assert.Equal(CreepBillingManager.Instance.GetProductLocalizedPriceString(ProductType.Pika), label("skinCost"));
            Assert.True(child("skinSelectContent").activeSelf);
            Assert.False(child("skinPurchaseContent").activeSelf);

            // Selecting equips Pika, sets TrialSkinRemain to 0 and returns to Home, whose content
            // must become active within 60 frames.
            packs.OnSelectButtonClick();

            Assert.Equal(SkinType.Pika, player.CurrentSkin);
            Assert.Equal(0, player.TrialSkinRemain);
            Assert.True(EngineHost.RunUntil(() => homeContent.gameObject.activeSelf, 60));
        }

        [Fact]
        public void APaidStockPackUnlocksItsSkinsOnScreen()
        {
            // The var server's values have loaded, so the purchase reaches the analytics.
            CreepAOP.Instance.Advice(CreepJoinPoint.AllServerVarsLoaded, true);
            // Paying makes the store accept; ActualizeStock sets the player's stock pack, whose
            // widget shows its sale-price content.
            Store.Paying = true;
            player.ActualizeStock();
            var pack = player.StockSkinPack;
            show(new PacksScreenContext(ScreenType.Home, pack));
            var widget = packsCarousel.GetObjectByIndex(packsCarousel.GetIndexByPackType(pack));
            Assert.True(widget.transform.Find("purchaseSaleContent").gameObject.activeSelf);

            // The purchase goes through the store; the test waits until the pack is no longer
            // locked, then five frames more for the screen to catch up.
            widget.OnBuyButtonClick();
            Assert.True(EngineHost.RunUntil(() => !SkinHelper.IsPackLocked(pack), 60));
            EngineHost.RunFrames(5);

            // Once bought, the widget shows its complete content, the centred skin can be
            // selected, and a ":Purchase:pack" line has been logged.
            Assert.True(widget.transform.Find("completeContent").gameObject.activeSelf);
            Assert.True(child("skinSelectContent").activeSelf);
            Assert.Contains(log, line => line.Contains(":Purchase:pack"));
        }
    }
}
