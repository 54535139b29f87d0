// Stands in for the Unity engine: the host side that drives frames and feeds the engine's inputs.
// Used by the program's start and by tests, never by the game's scripts.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		sealed class DestroyEntry
		{
			public Object Target;
			public float Time;
		}

		static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<ScriptableObject> s_ScriptableObjects = new List<ScriptableObject>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<DestroyEntry> s_Destroys = new List<DestroyEntry>();
		static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Action> s_SceneBuilders = new Dictionary<string, Action>();
		static readonly List<Task> s_Requests = new List<Task>();

		static EngineHost()
		{
			FrameStep = 1f / 60f;
			Reset();
		}

		// Game time per frame before Time.timeScale (default 1/60 s).
		public static float FrameStep { get; set; }

		// Folder holding the Resources assets (see Resources).
		public static string ResourcesFolder { get; set; }

		public static string PersistentDataPath
		{
			get { return Application.persistentDataPath; }
			set { Application.s_PersistentDataPath = value; }
		}

		public static string DataPath
		{
			get { return Application.dataPath; }
			set { Application.s_DataPath = value; }
		}

		public static int ScreenWidth
		{
			get { return Screen.width; }
			set { Screen.width = value; }
		}

		public static int ScreenHeight
		{
			get { return Screen.height; }
			set { Screen.height = value; }
		}

		public static RuntimePlatform Platform
		{
			get { return Application.platform; }
			set { Application.platform = value; }
		}

		public static string AppVersion
		{
			get { return Application.version; }
			set { Application.version = value; }
		}

		public static NetworkReachability InternetReachability
		{
			get { return Application.internetReachability; }
			set { Application.internetReachability = value; }
		}

		public static SystemLanguage SystemLanguage
		{
			get { return Application.systemLanguage; }
			set { Application.systemLanguage = value; }
		}

		public static bool SupportsAccelerometer
		{
			get { return SystemInfo.supportsAccelerometer; }
			set { SystemInfo.supportsAccelerometer = value; }
		}

		public static Vector3 Acceleration
		{
			get { return Input.acceleration; }
			set { Input.acceleration = value; }
		}

		public static Vector3 MousePosition
		{
			get { return Input.mousePosition; }
			set { Input.mousePosition = value; }
		}

		// Debug.isDebugBuild (true after Reset).
		public static bool IsDebugBuild { get; set; }

		public static Touch[] Touches
		{
			get { return Input.touches; }
			set { Input.s_Touches = value ?? new Touch[0]; }
		}

		// A press shows in Input.GetKeyDown during the next frame; the key stays held until released.
		public static void SetKey(KeyCode key, bool pressed)
		{
			Input.SetKey(key, pressed);
		}

		// Set by Application.Quit.
		public static bool QuitRequested { get; internal set; }

		public static void RunFrame()
		{
			Time.frameCount++;
			Time.unscaledTime += FrameStep;
			Time.realtimeSinceStartup += FrameStep;
			Time.deltaTime = Math.Min(FrameStep, Time.maximumDeltaTime) * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			WaitForRequests();

			UnityEngine.SceneManagement.SceneManager.ProcessPendingLoads();
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Started && mb.m_Awoken && mb.isActiveAndEnabled)
					mb.EngineStart();

			// Inside the fixed steps Time.deltaTime is the fixed step, as in Unity.
			if (Time.fixedDeltaTime > 0f)
			{
				float frameDelta = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
				{
					Time.fixedTime += Time.fixedDeltaTime;
					CallAll("FixedUpdate");
					foreach (Coroutine c in s_Coroutines.ToArray())
						if (!c.m_Done && c.m_Kind == Coroutine.WaitKind.FixedUpdate)
							c.Resume();
				}
				Time.deltaTime = frameDelta;
			}

			CallAll("Update");
			foreach (Coroutine c in s_Coroutines.ToArray())
				if (c.ReadyAfterUpdate())
					c.Resume();
			CallAll("LateUpdate");
			foreach (Coroutine c in s_Coroutines.ToArray())
				if (!c.m_Done && c.m_Kind == Coroutine.WaitKind.EndOfFrame)
					c.Resume();
			RunDestroys();
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
				RunFrame();
		}

		// Runs frames until the condition holds (checked before each frame); false if it still
		// doesn't after maxFrames frames.
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition())
					return true;
				RunFrame();
			}
			return condition();
		}

		// OnApplicationPause(paused) to every live script; pausing also saves PlayerPrefs, as on a device.
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				MethodInfo m = Messages.FindWithArgument(mb.GetType(), "OnApplicationPause", paused);
				if (m != null)
					Messages.Invoke(mb, m, m.GetParameters().Length == 1 ? new object[] { paused } : null);
			}
			if (paused)
				PlayerPrefs.Save();
		}

		// OnApplicationQuit to every live script, then PlayerPrefs are saved.
		public static void Quit()
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
				Messages.Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// Destroys every object without running their scripts, forgets prefabs, scenes, time, input
		// and the PlayerPrefs in memory (the next use reads the file again, as after a restart).
		// The folders (PersistentDataPath, DataPath, ResourcesFolder) are kept.
		public static void Reset()
		{
			foreach (GameObject go in s_GameObjects)
			{
				foreach (Component c in go.m_Components)
					c.m_Destroyed = true;
				go.m_Destroyed = true;
			}
			foreach (ScriptableObject so in s_ScriptableObjects)
				so.m_Destroyed = true;
			foreach (Coroutine c in s_Coroutines)
				c.m_Done = true;
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_ScriptableObjects.Clear();
			s_Coroutines.Clear();
			s_Destroys.Clear();
			s_Prefabs.Clear();
			s_SceneBuilders.Clear();
			s_Requests.Clear();
			FrameStep = 1f / 60f;
			QuitRequested = false;
			IsDebugBuild = true;
			Time.ResetAll();
			Input.ResetAll();
			Screen.ResetAll();
			SystemInfo.ResetAll();
			Application.ResetAll();
			UnityEngine.SceneManagement.SceneManager.ResetAll();
			Resources.ClearCache();
			PlayerPrefs.Unload();
		}

		// A new empty prefab template: kept out of the scene, its scripts don't wake until instantiated.
		// Parent its children first, then add their components.
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.m_IsTemplate = true;
			return go;
		}

		// Resources.Load(path) gives this prefab; it becomes a template kept out of the scene.
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			bool wasActive = prefab.activeInHierarchy;
			if (prefab.transform.parent != null)
				prefab.transform.Link(null);
			prefab.m_IsTemplate = true;
			if (wasActive)
				prefab.ActivationChanged(false);
			s_Prefabs[NormalizePath(path)] = prefab;
		}

		// SceneManager.LoadScene(name) runs build after destroying the objects not kept across loads.
		public static void RegisterScene(string name, Action build)
		{
			s_SceneBuilders[name] = build;
		}

		static string NormalizePath(string path)
		{
			return path.Replace('\\', '/').Trim('/');
		}

		internal static GameObject FindPrefab(string path)
		{
			GameObject prefab;
			return s_Prefabs.TryGetValue(NormalizePath(path), out prefab) && !prefab.m_Destroyed ? prefab : null;
		}

		internal static Action SceneBuilder(string name)
		{
			Action build;
			return s_SceneBuilders.TryGetValue(name, out build) ? build : null;
		}

		internal static void Register(GameObject go)
		{
			s_GameObjects.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			s_GameObjects.Remove(go);
		}

		internal static void Register(MonoBehaviour mb)
		{
			s_Behaviours.Add(mb);
		}

		internal static void Unregister(MonoBehaviour mb)
		{
			s_Behaviours.Remove(mb);
		}

		internal static void Register(ScriptableObject so)
		{
			s_ScriptableObjects.Add(so);
		}

		internal static void Unregister(ScriptableObject so)
		{
			s_ScriptableObjects.Remove(so);
		}

		// Objects of the loaded scenes (prefab templates left out).
		internal static List<GameObject> LiveGameObjects()
		{
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject go in s_GameObjects)
				if (!go.m_Destroyed && !go.InTemplate)
					live.Add(go);
			return live;
		}

		internal static List<ScriptableObject> LiveScriptableObjects()
		{
			List<ScriptableObject> live = new List<ScriptableObject>();
			foreach (ScriptableObject so in s_ScriptableObjects)
				if (!so.m_Destroyed)
					live.Add(so);
			return live;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in s_Behaviours)
				if (!mb.m_Destroyed && mb.m_Awoken && mb.m_GameObject.activeInHierarchy)
					live.Add(mb);
			return live;
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Started || !mb.m_Enabled || !mb.m_GameObject.activeInHierarchy)
					continue;
				MethodInfo m = Messages.Find(mb.GetType(), message);
				if (m != null)
					Messages.Invoke(mb, m, null);
			}
		}

		internal static void AddCoroutine(Coroutine c)
		{
			s_Coroutines.Add(c);
		}

		internal static void RemoveCoroutine(Coroutine c)
		{
			s_Coroutines.Remove(c);
		}

		internal static List<Coroutine> CoroutinesOf(MonoBehaviour owner)
		{
			List<Coroutine> list = new List<Coroutine>();
			foreach (Coroutine c in s_Coroutines)
				if (c.m_Owner == owner)
					list.Add(c);
			return list;
		}

		internal static void ScheduleDestroy(Object target, float delay)
		{
			s_Destroys.Add(new DestroyEntry { Target = target, Time = Time.time + delay });
		}

		static void RunDestroys()
		{
			foreach (DestroyEntry e in s_Destroys.ToArray())
			{
				if (Time.time < e.Time)
					continue;
				s_Destroys.Remove(e);
				if (!e.Target.m_Destroyed)
					e.Target.DestroyNow();
			}
		}

		// Web requests run on their own; while any is in flight a frame waits up to one frame
		// step of real time for it, so frames keep pace with the network.
		internal static void AddRequest(Task request)
		{
			lock (s_Requests)
				s_Requests.Add(request);
		}

		static void WaitForRequests()
		{
			Task[] pending;
			lock (s_Requests)
			{
				s_Requests.RemoveAll(t => t.IsCompleted);
				pending = s_Requests.ToArray();
			}
			if (pending.Length > 0)
				Task.WaitAny(pending, Math.Max(1, (int)(FrameStep * 1000f)));
		}
	}
}
