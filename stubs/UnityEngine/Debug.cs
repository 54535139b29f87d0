// Stands in for the Unity engine: Debug (writes to the console and raises Application.logMessageReceived).
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public class Debug
	{
		public static bool isDebugBuild
		{
			get { return EngineHost.IsDebugBuild; }
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message);
		}

		/// <summary>
		/// The context argument is ignored here, whereas Unity uses it to link the console entry to
		/// that object.
		/// </summary>
		public static void Log(object message, Object context)
		{
			Write(LogType.Log, message);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message);
		}

		public static void LogWarning(object message, Object context)
		{
			Write(LogType.Warning, message);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message);
		}

		public static void LogError(object message, Object context)
		{
			Write(LogType.Error, message);
		}

		public static void LogException(Exception exception)
		{
			string text = exception.GetType().Name + ": " + exception.Message;
			Console.Error.WriteLine(text + Environment.NewLine + exception.StackTrace);
			Application.RaiseLog(text, exception.StackTrace ?? "", LogType.Exception);
		}

		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			if (type == LogType.Log)
				Console.WriteLine(text);
			else
				Console.Error.WriteLine(type + ": " + text);
			Application.RaiseLog(text, null, type);
		}
	}
}
