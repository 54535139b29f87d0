// Stands in for the Unity engine: UnityEngine.SceneManagement, building scenes the host registered.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		internal int m_Handle;

		public int handle
		{
			get { return m_Handle; }
		}

		public string name
		{
			get
			{
				SceneManager.LoadedScene s = SceneManager.Find(m_Handle);
				return s == null ? null : s.Name;
			}
		}

		public string path
		{
			get { return name == null ? null : "Assets/Scenes/" + name + ".unity"; }
		}

		public int buildIndex
		{
			get
			{
				SceneManager.LoadedScene s = SceneManager.Find(m_Handle);
				return s == null ? -1 : s.BuildIndex;
			}
		}

		public bool isLoaded
		{
			get { return SceneManager.Find(m_Handle) != null; }
		}

		public int rootCount
		{
			get { return GetRootGameObjects().Length; }
		}

		public bool IsValid()
		{
			return m_Handle != 0;
		}

		public GameObject[] GetRootGameObjects()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in EngineHost.LiveGameObjects())
				if (go.transform.parent == null && go.m_SceneHandle == m_Handle)
					roots.Add(go);
			return roots.ToArray();
		}

		public static bool operator ==(Scene lhs, Scene rhs)
		{
			return lhs.m_Handle == rhs.m_Handle;
		}

		public static bool operator !=(Scene lhs, Scene rhs)
		{
			return lhs.m_Handle != rhs.m_Handle;
		}

		public override bool Equals(object other)
		{
			return other is Scene && ((Scene)other).m_Handle == m_Handle;
		}

		public override int GetHashCode()
		{
			return m_Handle;
		}
	}

	// LoadScene and LoadSceneAsync take effect at the start of the next frame, as in Unity. A single
	// load destroys every object not marked DontDestroyOnLoad, then runs what the host registered
	// under the name (EngineHost.RegisterScene); an unregistered name gives an empty scene.
	public class SceneManager
	{
		internal sealed class LoadedScene
		{
			public int Handle;
			public string Name;
			public int BuildIndex;
		}

		sealed class PendingLoad
		{
			public string Name;
			public LoadSceneMode Mode;
			public AsyncOperation Operation;
		}

		static readonly List<LoadedScene> s_Loaded = new List<LoadedScene>();
		static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();
		static int s_NextHandle;
		internal static int ActiveSceneHandle;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;
		public static event UnityAction<Scene, Scene> activeSceneChanged;

		static SceneManager()
		{
			ResetAll();
		}

		internal static void ResetAll()
		{
			s_Loaded.Clear();
			s_Pending.Clear();
			s_NextHandle = 0;
			sceneLoaded = null;
			sceneUnloaded = null;
			activeSceneChanged = null;
			LoadedScene first = new LoadedScene { Handle = ++s_NextHandle, Name = "", BuildIndex = 0 };
			s_Loaded.Add(first);
			ActiveSceneHandle = first.Handle;
		}

		internal static LoadedScene Find(int handle)
		{
			foreach (LoadedScene s in s_Loaded)
				if (s.Handle == handle)
					return s;
			return null;
		}

		internal static Scene GetSceneByHandle(int handle)
		{
			return new Scene { m_Handle = handle };
		}

		public static int sceneCount
		{
			get { return s_Loaded.Count; }
		}

		public static int sceneCountInBuildSettings
		{
			get { return EngineHost.SceneNames().Count; }
		}

		public static Scene GetActiveScene()
		{
			return new Scene { m_Handle = ActiveSceneHandle };
		}

		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded)
				return false;
			Scene old = GetActiveScene();
			ActiveSceneHandle = scene.m_Handle;
			if (activeSceneChanged != null)
				activeSceneChanged(old, scene);
			return true;
		}

		public static Scene GetSceneAt(int index)
		{
			return new Scene { m_Handle = s_Loaded[index].Handle };
		}

		public static Scene GetSceneByName(string name)
		{
			foreach (LoadedScene s in s_Loaded)
				if (s.Name == name)
					return new Scene { m_Handle = s.Handle };
			return new Scene();
		}

		public static Scene GetSceneByBuildIndex(int buildIndex)
		{
			foreach (LoadedScene s in s_Loaded)
				if (s.BuildIndex == buildIndex)
					return new Scene { m_Handle = s.Handle };
			return new Scene();
		}

		public static void LoadScene(string sceneName)
		{
			LoadScene(sceneName, LoadSceneMode.Single);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			s_Pending.Add(new PendingLoad { Name = sceneName, Mode = mode, Operation = new AsyncOperation() });
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			LoadScene(sceneBuildIndex, LoadSceneMode.Single);
		}

		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
		{
			LoadScene(NameOf(sceneBuildIndex), mode);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return LoadSceneAsync(sceneName, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			PendingLoad load = new PendingLoad { Name = sceneName, Mode = mode, Operation = new AsyncOperation() };
			s_Pending.Add(load);
			return load.Operation;
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
		{
			return LoadSceneAsync(NameOf(sceneBuildIndex), mode);
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			return UnloadSceneAsync(GetSceneByName(sceneName));
		}

		public static AsyncOperation UnloadSceneAsync(Scene scene)
		{
			AsyncOperation op = new AsyncOperation();
			LoadedScene s = Find(scene.m_Handle);
			if (s != null && s_Loaded.Count > 1)
			{
				foreach (GameObject root in scene.GetRootGameObjects())
					root.DestroyNow();
				s_Loaded.Remove(s);
				if (ActiveSceneHandle == s.Handle)
					ActiveSceneHandle = s_Loaded[0].Handle;
				if (sceneUnloaded != null)
					sceneUnloaded(scene);
			}
			op.SetDone();
			return op;
		}

		static string NameOf(int buildIndex)
		{
			List<string> names = EngineHost.SceneNames();
			return buildIndex >= 0 && buildIndex < names.Count ? names[buildIndex] : "";
		}

		// Called by the frame loop before the scripts' Start.
		internal static void ProcessPendingLoads()
		{
			foreach (PendingLoad load in s_Pending.ToArray())
			{
				if (!load.Operation.allowSceneActivation)
				{
					load.Operation.SetProgress(0.9f);
					continue;
				}
				s_Pending.Remove(load);
				DoLoad(load.Name, load.Mode);
				load.Operation.SetDone();
			}
		}

		static void DoLoad(string name, LoadSceneMode mode)
		{
			Scene old = GetActiveScene();
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in EngineHost.LiveGameObjects())
					if (go.transform.parent == null && !go.m_DontDestroyOnLoad && !go.m_Destroyed)
						go.DestroyNow();
				foreach (LoadedScene s in s_Loaded.ToArray())
				{
					s_Loaded.Remove(s);
					if (sceneUnloaded != null)
						sceneUnloaded(new Scene { m_Handle = s.Handle });
				}
				Time.LevelLoadTime = Time.time;
			}
			LoadedScene scene = new LoadedScene { Handle = ++s_NextHandle, Name = name, BuildIndex = EngineHost.SceneNames().IndexOf(name) };
			s_Loaded.Add(scene);
			int previous = ActiveSceneHandle;
			ActiveSceneHandle = scene.Handle;
			foreach (GameObject go in EngineHost.LiveGameObjects())
				if (go.m_DontDestroyOnLoad)
					go.m_SceneHandle = scene.Handle;
			Action build = EngineHost.SceneBuilder(name);
			if (build != null)
				build();
			if (mode == LoadSceneMode.Additive)
				ActiveSceneHandle = previous;
			Scene loaded = new Scene { m_Handle = scene.Handle };
			if (sceneLoaded != null)
				sceneLoaded(loaded, mode);
			if (mode == LoadSceneMode.Single && activeSceneChanged != null)
				activeSceneChanged(old, loaded);
		}
	}
}
