/*
 * Base for authorization requests of a users provider; it types the shared request base to that
 * provider, its platform provider and settings, and ties it to the authorize request interface,
 * leaving the actual work to platform subclasses.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
    public abstract class SocialAuthorizeRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialAuthorizeRequest
        where TProvider : SocialUsersProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialAuthorizeRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
