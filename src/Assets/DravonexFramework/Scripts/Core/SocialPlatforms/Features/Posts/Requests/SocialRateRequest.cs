/*
 * Base for a rate request, bound by its generic constraints to a matching post provider, platform
 * provider and settings type.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Posts;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    public abstract class SocialRateRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialRateRequest
        where TProvider : SocialPostProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialRateRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
