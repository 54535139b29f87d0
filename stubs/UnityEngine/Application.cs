// Stands in for the Unity engine: Application, Screen and SystemInfo, with the values the host sets.
using System;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
		WebGLPlayer = 17
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage
	{
		Afrikaans = 0,
		Arabic = 1,
		Basque = 2,
		Belarusian = 3,
		Bulgarian = 4,
		Catalan = 5,
		Chinese = 6,
		Czech = 7,
		Danish = 8,
		Dutch = 9,
		English = 10,
		Estonian = 11,
		Faroese = 12,
		Finnish = 13,
		French = 14,
		German = 15,
		Greek = 16,
		Hebrew = 17,
		Hungarian = 18,
		Icelandic = 19,
		Indonesian = 20,
		Italian = 21,
		Japanese = 22,
		Korean = 23,
		Latvian = 24,
		Lithuanian = 25,
		Norwegian = 26,
		Polish = 27,
		Portuguese = 28,
		Romanian = 29,
		Russian = 30,
		SerboCroatian = 31,
		Slovak = 32,
		Slovenian = 33,
		Spanish = 34,
		Swedish = 35,
		Thai = 36,
		Turkish = 37,
		Ukrainian = 38,
		Vietnamese = 39,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42
	}

	public class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static string s_PersistentDataPath;
		internal static string s_DataPath;

		public static event LogCallback logMessageReceived;

		[Obsolete("Application.RegisterLogCallback is deprecated. Use Application.logMessageReceived instead.")]
		public static void RegisterLogCallback(LogCallback handler)
		{
			logMessageReceived = handler;
		}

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

		public static string streamingAssetsPath
		{
			get { return Path.Combine(dataPath, "StreamingAssets"); }
		}

		public static string temporaryCachePath
		{
			get
			{
				string path = Path.Combine(persistentDataPath, "cache");
				Directory.CreateDirectory(path);
				return path;
			}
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

		public static bool isMobilePlatform
		{
			get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static bool isFocused { get; internal set; }

		public static string version { get; internal set; }

		public static string unityVersion
		{
			get { return "5.6.0f3"; }
		}

		public static string identifier { get; internal set; }

		public static string productName { get; internal set; }

		public static string companyName { get; internal set; }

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
			platform = RuntimePlatform.Android;
			version = "1.0";
			identifier = "com.company.game";
			productName = "Game";
			companyName = "Company";
			targetFrameRate = -1;
			runInBackground = false;
			isFocused = true;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			systemLanguage = SystemLanguage.English;
			ClearLogHandlers();
		}

		static Application()
		{
			ResetAll();
		}
	}

	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5,
		Landscape = 3
	}

	public sealed class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static float dpi { get; internal set; }
		public static bool fullScreen { get; set; }
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		internal static void ResetAll()
		{
			width = 1080;
			height = 1920;
			dpi = 420f;
			fullScreen = true;
			orientation = ScreenOrientation.Portrait;
			sleepTimeout = -2;
		}

		static Screen()
		{
			ResetAll();
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum DeviceType
	{
		Unknown = 0,
		Handheld = 1,
		Console = 2,
		Desktop = 3
	}

	public sealed class SystemInfo
	{
		public const string unsupportedIdentifier = "n/a";

		public static bool supportsAccelerometer { get; internal set; }
		public static bool supportsGyroscope { get; internal set; }
		public static bool supportsVibration { get; internal set; }
		public static string deviceUniqueIdentifier { get; internal set; }
		public static string deviceModel { get; internal set; }
		public static string deviceName { get; internal set; }
		public static DeviceType deviceType { get; internal set; }
		public static string operatingSystem { get; internal set; }
		public static int systemMemorySize { get; internal set; }
		public static int graphicsMemorySize { get; internal set; }
		public static int processorCount { get; internal set; }
		public static string processorType { get; internal set; }
		public static string graphicsDeviceName { get; internal set; }

		internal static void ResetAll()
		{
			supportsAccelerometer = true;
			supportsGyroscope = false;
			supportsVibration = true;
			deviceUniqueIdentifier = "0123456789abcdef";
			deviceModel = "Generic Android";
			deviceName = "<unknown>";
			deviceType = DeviceType.Handheld;
			operatingSystem = "Android OS 7.0 / API-24";
			systemMemorySize = 2048;
			graphicsMemorySize = 512;
			processorCount = 4;
			processorType = "ARMv7";
			graphicsDeviceName = "n/a";
		}

		static SystemInfo()
		{
			ResetAll();
		}
	}
}
