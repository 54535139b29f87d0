// Stands in for the Unity engine: Time, moved on by EngineHost.RunFrame.
namespace UnityEngine
{
	public class Time
	{
		static float s_TimeScale = 1f;

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float fixedDeltaTime { get; set; }
		public static float maximumDeltaTime { get; set; }
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set
			{
				// Only negative values are turned away here, while Unity also turns away values
				// above 100, as the warning text says.
				if (value < 0f)
				{
					Debug.LogWarning("Time.timeScale is out of range. Needs to be between 0 and 100.");
					return;
				}
				s_TimeScale = value;
			}
		}

		internal static void ResetAll()
		{
			s_TimeScale = 1f;
			time = deltaTime = unscaledTime = fixedTime = 0f;
			realtimeSinceStartup = 0f;
			fixedDeltaTime = 0.02f;
			maximumDeltaTime = 0.3333333f;
			frameCount = 0;
		}

		static Time()
		{
			fixedDeltaTime = 0.02f;
			maximumDeltaTime = 0.3333333f;
		}
	}
}
