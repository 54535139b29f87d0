/*
 * Base for friend request requests of a users provider; it types the shared request base to the
 * users provider and its platform, and exposes it through the friend request interface, leaving
 * all behavior to platform subclasses.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
    public abstract class SocialFriendRequestRequest<TProvider, TPlatformProvider, TSettings>
        : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialFriendRequestRequest
        where TProvider : SocialUsersProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialFriendRequestRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
