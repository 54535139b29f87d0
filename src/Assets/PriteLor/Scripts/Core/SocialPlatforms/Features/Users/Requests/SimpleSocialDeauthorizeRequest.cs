/*
 * Deauthorizes a user without any platform call: building the request clears the platform
 * provider's current user and completes the request at once, so the caller gets back a request
 * that has already finished.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
	public class SimpleSocialDeauthorizeRequest<TProvider, TPlatformProvider, TSettings> : SocialDeauthorizeRequest<TProvider, TPlatformProvider, TSettings> 
		where TProvider : SocialUsersProvider<TPlatformProvider, TSettings> 
		where TPlatformProvider : SocialPlatformProvider<TSettings> 
		where TSettings : ISocialSettings
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleSocialDeauthorizeRequest"/> class.
		/// </summary>
		/// <param name="provider">Provider.</param>
		public SimpleSocialDeauthorizeRequest(TProvider provider)
			: base(provider)
		{
			TPlatformProvider platformProvider = provider.PlatformProvider;
			// With CurrentUser null, IsAuthorized reports false on every feature provider that
			// reads this platform provider instance.
			platformProvider.CurrentUser = null;
			Complete(true);
		}
	}
}
