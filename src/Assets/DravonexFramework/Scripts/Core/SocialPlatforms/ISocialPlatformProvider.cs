/*
 * Social platform provider that names its platform and also acts as a request provider. It also
 * exposes settings, the current user, and an event raised when that user changes.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    public interface ISocialPlatformProvider : IRequestProvider
    {
        SocialPlatformType PlatformType { get; }

        /// <summary>
        /// Each of these four providers covers one area of platform work (users, achievements,
        /// leaderboards or posts), and callers reach each one through its own property.
        /// </summary>
        ISocialUsersProvider                 SocialUsersProvider { get; }
        ISocialAchievementProvider           SocialAchievementProvider { get; }
        ISocialLeaderboardProvider           SocialLeaderboardProvider { get; }
        ISocialPostProvider                  SocialPostProvider { get; }

        ISocialSettings Settings { get; }
        SocialUser CurrentUser { get; }

        event SocialCurrentUserChangedEventHandler CurrentUserChanged;
    }
}
