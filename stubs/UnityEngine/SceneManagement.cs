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

	/// <summary>
	/// Only name, Equals and GetHashCode are given here; Unity's Scene also has members such as
	/// buildIndex, path, isLoaded, rootCount and IsValid.
	/// </summary>
	public struct Scene
	{
		internal int m_Handle;

		public string name
		{
			get
			{
				SceneManager.LoadedScene s = SceneManager.Find(m_Handle);
				return s == null ? null : s.Name;
			}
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
			LoadedScene first = new LoadedScene { Handle = ++s_NextHandle, Name = "" };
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

		public static Scene GetActiveScene()
		{
			return new Scene { m_Handle = ActiveSceneHandle };
		}

		public static void LoadScene(string sceneName)
		{
			LoadScene(sceneName, LoadSceneMode.Single);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			s_Pending.Add(new PendingLoad { Name = sceneName, Mode = mode, Operation = new AsyncOperation() });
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

		// Called by the frame loop before the scripts' Start.
		internal static void ProcessPendingLoads()
		{
			foreach (PendingLoad load in s_Pending.ToArray())
			{
				if (!load.Operation.allowSceneActivation)
					continue;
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
			}
			LoadedScene scene = new LoadedScene { Handle = ++s_NextHandle, Name = name };
			s_Loaded.Add(scene);
			int previous = ActiveSceneHandle;
			ActiveSceneHandle = scene.Handle;
			foreach (GameObject go in EngineHost.LiveGameObjects())
				if (go.m_DontDestroyOnLoad)
					go.m_SceneHandle = scene.Handle;
			// An unregistered name still builds and activates an empty scene here, whereas Unity
			// logs an error for a scene that is not in the build settings and loads nothing.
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
