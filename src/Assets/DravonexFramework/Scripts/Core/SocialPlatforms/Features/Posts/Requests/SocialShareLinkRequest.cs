/*
 * Base for a request that shares a link, bound by its generic constraints to a matching post
 * provider, platform provider and settings type.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Posts;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    public abstract class SocialShareLinkRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialShareLinkRequest
        where TProvider : SocialPostProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialShareLinkRequest(TProvider provider)
            : base(provider)
        {

        }
    }
}
