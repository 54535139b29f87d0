/*
 * Base for a request that sends an invite, bound by its generic constraints to a matching post
 * provider, platform provider and settings type.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Posts;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    public abstract class SocialInviteRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialInviteRequest
        where TProvider : SocialPostProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialInviteRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
