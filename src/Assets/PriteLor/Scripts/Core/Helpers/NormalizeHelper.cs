/*
 * Clamps int, long and float values to a lower bound, an upper bound or both, returning the bound
 * when the value passes it and the value itself otherwise.
 */
namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public class NormalizeHelper
	{
		public NormalizeHelper()
		{
        }

		public static int NormalizeMinValue(int currentValue, int minValue)
		{
			return currentValue < minValue ? minValue : currentValue;
		}

		public static long NormalizeMinValue(long currentValue, long minValue)
		{
			return currentValue < minValue ? minValue : currentValue;
		}

		public static float NormalizeMinValue(float currentValue, float minValue)
		{
			// A NaN currentValue fails the comparison and is returned unchanged; the same holds
			// for the other float overloads.
			return currentValue < minValue ? minValue : currentValue;
		}

		public static int NormalizeMaxValue(int currentValue, int maxValue)
		{
			return currentValue > maxValue ? maxValue : currentValue;
		}

		public static long NormalizeMaxValue(long currentValue, long maxValue)
		{
			return currentValue > maxValue ? maxValue : currentValue;
		}

		public static float NormalizeMaxValue(float currentValue, float maxValue)
		{
			return currentValue > maxValue ? maxValue : currentValue;
		}

		/// <summary>
		/// The lower bound is tested first, so when minValue exceeds maxValue the result depends on
		/// which test hits: with min 10 and max 5, a value of 7 returns 10 and a value of 12
		/// returns 5.
		/// </summary>
		public static int NormalizeMinMaxValue(int currentValue, int minValue, int maxValue)
		{
			if (currentValue < minValue) return minValue;
			if (currentValue > maxValue) return maxValue;
			return currentValue;
		}

		public static long NormalizeMinMaxValue(long currentValue, long minValue, long maxValue)
		{
			if (currentValue < minValue) return minValue;
			if (currentValue > maxValue) return maxValue;
			return currentValue;
		}

		public static float NormalizeMinMaxValue(float currentValue, float minValue, float maxValue)
		{
			if (currentValue < minValue) return minValue;
			if (currentValue > maxValue) return maxValue;
			return currentValue;
		}
	}
}
