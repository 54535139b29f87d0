using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Audio;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.Scripts.Scenes.MainScene.Screens;
using GameServer;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Does what Unity does for the game: sets the host values, loads StartScreen (whose
	/// CreepsBootstrapController boots every service) with the prefabs and MainScene the boot
	/// reaches, runs frames until MainScene shows and the server vars have loaded, then pauses,
	/// resumes and quits.
	/// Usage: dotnet run --project example [persistentDataPath]
	/// </summary>
	static class Program
	{
		const int MaxFrames = 1200;

		static void Main(string[] args)
		{
			string repo = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(repo, "src", "Assets", "Resources")))
				repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));

			EngineHost.PersistentDataPath = args.Length > 0 ? args[0]
				: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CreepsGame");
			EngineHost.ResourcesFolder = Path.Combine(repo, "src", "Assets", "Resources");
			EngineHost.ScreenWidth = 400;
			EngineHost.ScreenHeight = 640;
			Console.WriteLine("persistentDataPath: " + EngineHost.PersistentDataPath);

			using (LocalGameServer server = new LocalGameServer(Path.Combine(repo, "stubs", "GameServer", "Data")))
			{
				server.Start();
				Environment.SetEnvironmentVariable("GAME_SERVICE_URL", server.Url);

				EngineHost.RegisterPrefab("Prefabs/Common/OverlieRoot", overlieRoot());
				EngineHost.RegisterPrefab("Prefabs/Common/CreepsMusicAudio", musicAudio());
				EngineHost.RegisterScene("StartScreen", startScreen);
				EngineHost.RegisterScene("MainScene", mainScene);

				UnityEngine.SceneManagement.SceneManager.LoadScene("StartScreen");
				EngineHost.RunFrame();
				VarsLoaded varsLoaded = new VarsLoaded();
				AOPManager<CreepAOP, CreepJoinPoint>.Instance.RegisterAspect(varsLoaded);
				bool mainSceneShown = false;
				GlobalEventManager.Instance.AddListener<SceneLifeCycleEvent>(e => mainSceneShown |=
					e.GetScene() == "MainScene" && e.GetEventType() == SceneLifeCycleEventType.ON_AFTER_SCENE_SHOW);
				if (!EngineHost.RunUntil(() => varsLoaded.Sent && mainSceneShown, MaxFrames))
					Console.WriteLine("The boot didn't finish within " + MaxFrames + " frames.");

				EngineHost.Pause(true);
				EngineHost.Pause(false);
				EngineHost.Quit();
			}
		}

		/// <summary>
		/// StartScreen as the scene holds it; the bootstrap controller wakes before the scene controller.
		/// </summary>
		static void startScreen()
		{
			GameObject root = new GameObject("StartScreen");
			root.SetActive(false);
			CreepsSoundProvider sounds = root.AddComponent<CreepsSoundProvider>();
			foreach (FieldInfo field in typeof(CreepsSoundProvider).GetFields())
				if (field.FieldType == typeof(AudioClip))
					field.SetValue(sounds, AudioClip.Create(field.Name, 0, 1, 44100, false));
			CreepsBootstrapController bootstrap = root.AddComponent<CreepsBootstrapController>();
			bootstrap.LogLevel = LogType.Log;
			bootstrap.AudioProvider = sounds;
			root.AddComponent<StartScreenSceneController>();
			root.SetActive(true);
		}

		/// <summary>
		/// MainScene's controller with what its hooks reach: the managers (no screens) and the
		/// GameController object.
		/// </summary>
		static void mainScene()
		{
			GameObject root = new GameObject("MainScene");
			root.SetActive(false);
			GameObject game = child(root, "GameController");
			game.SetActive(false);
			ScreensManager screens = root.AddComponent<ScreensManager>();
			set(screens, "screensList", new List<ScreenController>());
			PopupScreensManager popups = root.AddComponent<PopupScreensManager>();
			set(popups, "screensList", new List<ScreenController>());
			MainSceneController controller = root.AddComponent<MainSceneController>();
			set(controller, "gameController", game.AddComponent<GameController>());
			set(controller, "screensManager", screens);
			set(controller, "popupScreensManager", popups);
			root.SetActive(true);
		}

		/// <summary>
		/// CreepsOverlieSingleton with the collider locker and request waiter its Init hides.
		/// </summary>
		static GameObject overlieRoot()
		{
			GameObject prefab = EngineHost.NewPrefab("OverlieRoot");
			CreepsOverlieSingleton overlie = prefab.AddComponent<CreepsOverlieSingleton>();
			overlie.ColliderLocker = child(prefab, "ColliderLocker");
			overlie.RequestWaiter = child(prefab, "RequestWaiter");
			return prefab;
		}

		/// <summary>
		/// CreepsMusicAudio with the two themes and a pool of audio sources.
		/// </summary>
		static GameObject musicAudio()
		{
			GameObject prefab = EngineHost.NewPrefab("CreepsMusicAudio");
			AudioPoolController pool = child(prefab, "Pool").AddComponent<AudioPoolController>();
			pool.SlotPrefab = EngineHost.NewPrefab("AudioSource").AddComponent<ArgoAudioSource>();
			pool.SlotsContainer = pool.gameObject;
			CreepsMusicAudio music = prefab.AddComponent<CreepsMusicAudio>();
			music.Clips = new List<AudioClip>
			{
				AudioClip.Create(CreepsMusicAudio.MenuThemeClipName, 0, 2, 44100, false),
				AudioClip.Create(CreepsMusicAudio.GameThemeClipName, 0, 2, 44100, false)
			};
			music.pull = pool;
			return prefab;
		}

		static GameObject child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go;
		}

		static void set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}

		/// <summary>
		/// Tells the host when the var server's load has been announced.
		/// </summary>
		class VarsLoaded : IAOPAspect<CreepJoinPoint>
		{
			public bool Sent;

			public HashSet<CreepJoinPoint> Pointcut
			{
				get { return new HashSet<CreepJoinPoint> { CreepJoinPoint.AllServerVarsLoaded }; }
			}

			public void OnRegister()
			{
			}

			public void OnAdvice(CreepJoinPoint joinPoint, params object[] args)
			{
				Sent = true;
			}
		}
	}
}
