/*
 * Base for a request that publishes a post, bound by its generic constraints to a matching post
 * provider, platform provider and settings type.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Posts;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    public abstract class SocialPostRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialPostRequest
        where TProvider : SocialPostProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialPostRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
