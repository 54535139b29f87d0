using System.Collections;
using System.Globalization;

namespace Assets.PriteLor.Scripts.Core.GeoLocations
{
	/// <summary>
	/// The device's country as a two-letter code, taken from the region of the device's culture.
	/// Empty until Initialize has run, and empty when the culture names no region.
	/// </summary>
	public static class GeoLocation
	{
		private static string countryCode = string.Empty;

		public static string CountryCode
		{
			get { return countryCode; }
		}

		/// <summary>
		/// Meant to be yielded as a step of a coroutine.
		/// </summary>
		public static IEnumerator Initialize()
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			countryCode = (culture.IsNeutralCulture || string.IsNullOrEmpty(culture.Name))
				? string.Empty
				: new RegionInfo(culture.Name).TwoLetterISORegionName;
			yield break;
		}
	}
}
