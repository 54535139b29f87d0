using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	/// <summary>
	/// Links to the application's page in a platform's store, built from the bundle ID.
	/// </summary>
	public static class AppPathHelper
	{
		public enum TemplateType
		{
			HTTP
		}

		private const string GOOGLE_PLAY_HTTP_TEMPLATE = "https://play.google.com/store/apps/details?id={0}";

		/// <summary>
		/// Only the Google Play web page is known; any other platform gives null.
		/// </summary>
		public static string GetPath(SocialPlatformType platformType, TemplateType templateType, string bundleID)
		{
			if (platformType == SocialPlatformType.GooglePlay && templateType == TemplateType.HTTP)
			{
				return string.Format(GOOGLE_PLAY_HTTP_TEMPLATE, bundleID);
			}

			return null;
		}
	}
}
