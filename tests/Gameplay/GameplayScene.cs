/*
 * Builds the gameplay part of the main scene for tests and drives it. Build starts the engine
 * host, sets a 400 by 640 layout, and registers the platform configuration factory and an overlay
 * prefab. It then creates the GameController with its target markers, widgets, pools, barrier,
 * creep pool, score aspect and tap catcher, wiring serialized fields by name. fillViews gives
 * every reference still unset a placeholder before the root is switched on and one frame runs.
 * Tests then call StartSession to begin play, Tap to press the play field, and PlayUntil to
 * advance frames; TakenCreeps and the static Player read live state, and Dispose destroys the
 * root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.PlatformConfigurations;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Creeps;
using Assets.Scripts.Scenes.MainScene.Creeps.Impl;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using Assets.Scripts.Scenes.MainScene.Gameplay.Creeps.Util;
using Assets.Scripts.Scenes.MainScene.Gameplay.Foreground;
using Assets.Scripts.Scenes.MainScene.Gameplay.GameAspects;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Gameplay.Spawn.CreepContentMovers;
using Assets.Scripts.Scenes.MainScene.Screens.GameScreen;
using Assets.Scripts.Scenes.MainScene.UI;
using Game.Tests.Game;
using static Game.Tests.Game.MainSceneObjects;
using UnityEngine;
using Xunit;

namespace Game.Tests.Gameplay
{
    /// <summary>
    /// The MainScene objects the gameplay jobs run on (GameController with its barrier, creep pool,
    /// widgets and the score aspect), placed and wired as the scene file holds them, on a fresh
    /// engine with an empty save. Widgets the scripts only draw on are bare objects.
    /// </summary>
    internal class GameplayScene : IDisposable
    {
        /// <summary>
        /// Local y of the fall target marker and of the barrier; the pass target is placed 200
        /// below, at -680.
        /// </summary>
        public const float FallTargetY = -480f;

        private GameObject root;

        public GameController Game;
        public BarierController Barier;
        public CreepsPoolController CreepPool;
        public BarierTapCatcher TapCatcher;

        /// <summary>
        /// Read through the player manager on each access, so it always reflects whichever player
        /// is current at that moment.
        /// </summary>
        public static Player Player
        {
            get { return CreepPlayerManager.Instance.CurrentPlayer; }
        }

        public static GameplayScene Build()
        {
            MainSceneObjects.Start();
            EngineHost.ScreenWidth = 400;
            EngineHost.ScreenHeight = 640;
            IoCContainer.Register<IPlatformConfigurationFactory, CreepPlatformConfigurationRegistrator>();
            // Registers the overlay prefab under the path "Prefabs/Common/OverlieRoot", so a load
            // of that path through the engine host returns this object. It is done before the
            // scene's objects are built.
            registerOverlie();
            Singleton<App>.Instance.SetBaseLayout(new Vector2(400, 640));
            BackgroundStyleSingletone.Instance.SetCurrentStyleType(BackgroundStyleType.BG01);
            // The boot has loaded the player before a scene shows.
            Assert.NotNull(Player);

            var scene = new GameplayScene();
            var root = scene.root = MainSceneObjects.Root("MainScene");

            var game = Add<GameController>(root, "GameController");
            scene.Game = game;
            // Markers are bare children placed only by height, at x 0 under the root.
            Set(game, "fallTargetMarker", at(root, "FallTarget", FallTargetY));
            Set(game, "passTargetMarker", at(root, "PassTarget", FallTargetY - 200f));
            Set(game, "BarierStateView", Add<TestBarierStateView>(root, "BarierStateView"));
            Set(game, "messageWidget", Add<MessageWidget>(root, "MessageWidget"));
            Set(game, "gameProgressWidget", Add<GameProgressWidget>(root, "GameProgressWidget"));
            Set(game, "levelWidget", Add<LevelWidget>(root, "LevelWidget"));
            Set(game, "countdownWidget", Add<CountdownWidget>(root, "CountdownWidget"));

            var gameBackground = Add<GameBackground>(root, "GameBackground");
            // The boss-mode background gets two colours, white then red.
            Set(gameBackground, "bossModeBgColors", new List<Color> { Color.white, Color.red });
            Set(game, "gameBackground", gameBackground);

            var lazers = Add<LazerViewPull>(root, "LazerViewPull");
            // Each pool gets a prefab with its views filled in, and uses its own object as the
            // container, so spawned slots end up under the pool.
            lazers.SlotPrefab = prefab<LazerView>("LazerView");
            lazers.SlotsContainer = lazers.gameObject;
            Set(game, "lazerViewPull", lazers);

            var foreground = Add<ForegroundController>(root, "Foreground");
            var foregroundItems = Add<ForegroundItemPull>(foreground.gameObject, "Items");
            foregroundItems.SlotPrefab = prefab<ForegroundItem>("ForegroundItem");
            foregroundItems.SlotsContainer = foregroundItems.gameObject;
            Set(foreground, "foregroundItemPull", foregroundItems);
            Set(game, "foregroundController", foreground);

            scene.Barier = barier(root);
            Set(game, "barier", scene.Barier);

            var contentMovers = Add<ContentMovers>(root, "ContentMovers");
            var moversPull = Add<CreepContentMoversPull>(contentMovers.gameObject, "Pull");
            moversPull.SlotPrefab = prefab<CreepContentMoverController>("Mover");
            moversPull.SlotsContainer = moversPull.gameObject;
            // The skin provider is set on the mover prefab before fillViews runs. fillViews skips
            // references that are already set, so it fills only what remains.
            Set(moversPull.SlotPrefab, "barierSkinProvider", Add<BarierSkinProvider>(moversPull.SlotPrefab.gameObject, "Skin"));
            fillViews(moversPull.SlotPrefab.gameObject);
            Set(contentMovers, "creepContentMoversPull", moversPull);
            Set(game, "contentMovers", contentMovers);

            scene.CreepPool = Add<CreepsPoolController>(root, "CreepPool");
            scene.CreepPool.SlotsContainer = scene.CreepPool.gameObject;
            // One prefab per creep type: the two creep types use EvilCreepController and the two
            // coin types use CoinCreepController.
            scene.CreepPool.InitItemsList = new List<Creep>
            {
                creep<EvilCreepController>(CreepType.CreepNormal),
                creep<EvilCreepController>(CreepType.CreepFast),
                creep<CoinCreepController>(CreepType.CoinNormal),
                creep<CoinCreepController>(CreepType.CoinFast)
            };
            Set(game, "creepPool", scene.CreepPool);

            var score = Add<SessionScoreAspect>(root, "SessionScoreAspect");
            Set(score, "gameController", game);
            Set(score, "resourceBar", Add<ResourceBar>(root, "ResourceBar"));
            Set(score, "stikers", Add<StikerCollection>(root, "Stikers"));
            // At build time the list holds only the score aspect; DailyWordTests appends its
            // mission aspect to this same list.
            Set(game, "gameAspects", new List<GameAspect> { score });

            scene.TapCatcher = Add<BarierTapCatcher>(root, "BarierTapCatcher");
            Set(scene.TapCatcher, "gameController", game);

            // Runs after all the explicit wiring, so only references still unset get placeholders.
            // The root is then switched on and one frame is run, so the scripts start with these
            // placeholders in place.
            fillViews(root);
            root.SetActive(true);
            EngineHost.RunFrame();
            return scene;
        }

        /// <summary>
        /// Unloads the scene, so its scripts stop listening to the app-wide events.
        /// </summary>
        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(root);
        }

        /// <summary>
        /// A new list filled from the pool on every read. This lets a test search it each frame, as
        /// DailyWordTests does, without holding on to the pool.
        /// </summary>
        public List<Creep> TakenCreeps
        {
            get
            {
                var creeps = new List<Creep>();
                CreepPool.ForeachTaken(creep => { creeps.Add(creep); return true; });
                return creeps;
            }
        }

        /// <summary>
        /// A new play session at the position, as the Levels screen and the Game screen start it.
        /// </summary>
        public void StartSession(DungeonPosition position, bool teaching = false)
        {
            // The player's selected position is set first, then the controller is reset with the
            // teaching flag, then the game is started. BarierTests relies on this path putting the
            // barrier back to Left for a new session.
            Player.SelectedDungeonPosition = position;
            Game.Reset(true, teaching);
            Game.StartGame();
        }

        /// <summary>
        /// A tap on the play field.
        /// </summary>
        public void Tap()
        {
            // A press followed at once by a release on the tap catcher's object, i.e. one full
            // tap.
            UICamera.Press(TapCatcher.gameObject);
            UICamera.Release();
        }

        /// <summary>
        /// Runs frames while the game plays; false if the condition still doesn't hold after the
        /// given seconds of game time.
        /// </summary>
        public static bool PlayUntil(Func<bool> condition, float seconds)
        {
            // Converts game seconds to frames at 60 per second, dropping any fraction: 9 s gives
            // 540 frames, and 0.25 s gives 15.
            return EngineHost.RunUntil(condition, (int)(seconds * 60f));
        }

        private static BarierController barier(GameObject root)
        {
            var barier = Add<BarierController>(root, "Barier");
            // The barrier sits on the fall target line. Its five blocks are spaced 128 apart, at x
            // 0, 128, 256, 384 and 512 inside a child container, and each has a 48 by 20 by 10 box
            // collider.
            barier.transform.localPosition = new Vector3(0f, FallTargetY, 0f);
            var container = new GameObject("Container");
            container.transform.SetParent(barier.transform, false);
            var blocks = new List<BarierBlock>();
            for (int i = 0; i < 5; i++)
            {
                var block = Add<BarierBlock>(container, "Block" + i);
                block.transform.localPosition = new Vector3(128f * i, 0f, 0f);
                var collider = block.gameObject.AddComponent<BoxCollider>();
                collider.size = new Vector3(48f, 20f, 10f);
                Set(block, "blockCollider", collider);
                Set(block, "crashSounds", new List<SoundType> { SoundType.CreepHitEvil });
                Set(block, "smashPrefab", EngineHost.NewPrefab("Smash"));
                Set(block, "skinProvider", Add<BarierSkinProvider>(block.gameObject, "Skin"));
                blocks.Add(block);
            }
            Set(barier, "barierBlocks", blocks);
            Set(barier, "container", container);
            Set(barier, "flyEffectController", Add<BarierViewFlyController>(barier.gameObject, "Fly"));
            return barier;
        }

        /// <summary>
        /// Makes a prefab named after the creep type, with a box collider stored as its creep
        /// collider; fillViews then fills the views that are still unset.
        /// </summary>
        private static Creep creep<T>(CreepType creepType) where T : Creep
        {
            var creep = EngineHost.NewPrefab(creepType.ToString()).AddComponent<T>();
            Set(creep, "creepType", creepType);
            var collider = creep.gameObject.AddComponent<BoxCollider>();
            Set(creep, "creepCollider", collider);
            fillViews(creep.gameObject);
            return creep;
        }

        private static T prefab<T>(string name) where T : Component
        {
            var component = EngineHost.NewPrefab(name).AddComponent<T>();
            fillViews(component.gameObject);
            return component;
        }

        private static void registerOverlie()
        {
            // The overlay gets two bare children, set as its collider locker and its request
            // waiter.
            var overlie = EngineHost.NewPrefab("OverlieRoot").AddComponent<CreepsOverlieSingleton>();
            overlie.ColliderLocker = child(overlie.gameObject, "ColliderLocker");
            overlie.RequestWaiter = child(overlie.gameObject, "RequestWaiter");
            EngineHost.RegisterPrefab("Prefabs/Common/OverlieRoot", overlie.gameObject);
        }

        private static GameObject child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>
        /// A bare child placed at height y and at x 0 in the parent's space.
        /// </summary>
        private static GameObject at(GameObject parent, string name, float y)
        {
            var go = child(parent, name);
            go.transform.localPosition = new Vector3(0f, y, 0f);
            return go;
        }

        /// <summary>
        /// Gives every script under the object a bare child for each unset widget or game object
        /// it references, and an empty list for each unset list.
        /// </summary>
        internal static void fillViews(GameObject go)
        {
            // Passing true includes inactive objects, so scripts that are switched off are filled
            // too.
            foreach (var component in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                // Walks up the class chain to MonoBehaviour. This is needed because GetFields with
                // DeclaredOnly does not return a base class's private fields, which would
                // otherwise be missed.
                for (var type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (var info in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only fields that Unity serializes count here, meaning public fields or
                        // fields marked SerializeField.
                        if (!info.IsPublic && info.GetCustomAttribute<SerializeField>() == null)
                            continue;
                        // A field is treated as unset when it is null, or when it holds a Unity
                        // object that compares equal to null, such as a destroyed one.
                        if (info.GetValue(component) != null && !(info.GetValue(component) is UnityEngine.Object o && o == null))
                            continue;
                        var fieldType = info.FieldType;
                        // A GameObject field gets a bare child named after the field. A UIWidget,
                        // Collider or UISpriteAnimation field gets a child carrying a component of
                        // the field's exact type. A generic IList field gets a new empty instance
                        // of its type, such as an empty List. Fields of any other type stay null.
                        if (fieldType == typeof(GameObject))
                            info.SetValue(component, child(component.gameObject, info.Name));
                        else if (typeof(UIWidget).IsAssignableFrom(fieldType) || typeof(Collider).IsAssignableFrom(fieldType) || fieldType == typeof(UISpriteAnimation))
                            info.SetValue(component, child(component.gameObject, info.Name).AddComponent(fieldType));
                        else if (typeof(IList).IsAssignableFrom(fieldType) && fieldType.IsGenericType)
                            info.SetValue(component, Activator.CreateInstance(fieldType));
                    }
                }
            }
        }
    }
}
