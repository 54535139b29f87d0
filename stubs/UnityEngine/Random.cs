// Stands in for the Unity engine: Random.
namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random s_Random = new System.Random();

		public static void InitState(int seed)
		{
			s_Random = new System.Random(seed);
		}

		// Both ends included.
		public static float Range(float min, float max)
		{
			return min + (float)s_Random.NextDouble() * (max - min);
		}

		// The maximum is excluded; min is returned when max <= min.
		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return s_Random.Next(min, max);
		}
	}
}
