/*
 * Base for deauthorization requests of a users provider; it binds the shared request base to the
 * deauthorize interface without adding behavior, and SimpleSocialDeauthorizeRequest builds on it
 * to log out locally and complete immediately.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
    public abstract class SocialDeauthorizeRequest<TProvider, TPlatformProvider, TSettings>
        : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialDeauthorizeRequest
        where TProvider : SocialUsersProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialDeauthorizeRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
