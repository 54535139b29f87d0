// Stands in for the Unity engine: Application, Screen and SystemInfo, with the values the host sets.
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		Android = 11,
		LinuxEditor = 16
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage
	{
		English = 10
	}

	public class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static string s_PersistentDataPath;
		internal static string s_DataPath;

		public static event LogCallback logMessageReceived;

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler == null)
				return;
			if (stackTrace == null)
				stackTrace = new StackTrace(3, false).ToString();
			handler(condition, stackTrace, type);
		}

		internal static void ClearLogHandlers()
		{
			logMessageReceived = null;
		}

		public static string persistentDataPath
		{
			get { return Folder(ref s_PersistentDataPath, "persistent"); }
		}

		public static string dataPath
		{
			get { return Folder(ref s_DataPath, "data"); }
		}

		// Defaults to a folder under the user's temp folder; the host may point it elsewhere.
		static string Folder(ref string field, string leaf)
		{
			if (string.IsNullOrEmpty(field))
				field = Path.Combine(Path.GetTempPath(), "UnityPlayer", leaf);
			Directory.CreateDirectory(field);
			return field;
		}

		public static RuntimePlatform platform { get; internal set; }

		public static bool isEditor
		{
			get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor; }
		}

		public static bool isPlaying
		{
			// Always true here; Unity gives false in the editor outside play mode.
			get { return true; }
		}

		public static string version { get; internal set; }

		public static int targetFrameRate { get; set; }

		public static bool runInBackground { get; set; }

		public static NetworkReachability internetReachability { get; internal set; }

		public static SystemLanguage systemLanguage { get; internal set; }

		// No browser here: the address goes to the log.
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			EngineHost.QuitRequested = true;
			EngineHost.Quit();
		}

		internal static void ResetAll()
		{
			// The platform starts as Android here, whatever the host runs on; Unity reports the
			// platform actually running.
			platform = RuntimePlatform.Android;
			version = "1.0";
			targetFrameRate = -1;
			runInBackground = false;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			systemLanguage = SystemLanguage.English;
			ClearLogHandlers();
		}

		static Application()
		{
			ResetAll();
		}
	}

	public sealed class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }

		internal static void ResetAll()
		{
			// A fixed starting size; Unity reports the real screen's pixels.
			width = 1080;
			height = 1920;
		}

		static Screen()
		{
			ResetAll();
		}
	}

	public sealed class SystemInfo
	{
		public static bool supportsAccelerometer { get; internal set; }
		public static string deviceUniqueIdentifier { get; internal set; }

		internal static void ResetAll()
		{
			supportsAccelerometer = true;
			// A fixed identifier; Unity gives one that belongs to the device.
			deviceUniqueIdentifier = "0123456789abcdef";
		}

		static SystemInfo()
		{
			ResetAll();
		}
	}
}
