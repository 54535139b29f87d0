/*
 * Builds the Google Play platform. It stores the manager, activates PlayGamesPlatform, and then
 * creates the users, achievement, leaderboard and post providers. Each of these gets this
 * provider, so its requests can reach the settings and the manager. The manager is kept for
 * requests that run coroutines, such as the authorize timeout.
 */
using GooglePlayGames;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Achievements;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Posts;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Users;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders
{
    /// <summary>
    /// Google Play Games platform. Creating it makes Play Games the platform behind
    /// UnityEngine.Social, which the Google Play requests go through.
    /// </summary>
    public class GooglePlaySocialPlatformProvider : SocialPlatformProvider<IGooglePlaySocialSettings>
    {
        private readonly ISocialManager manager;

        private readonly GPSocialUsersProvider socialUsersProvider;
        private readonly GPSocialAchievementProvider socialAchievementProvider;
        private readonly GPSocialLeaderboardProvider socialLeaderboardProvider;
        private readonly GPSocialPostProvider socialPostProvider;

        public GooglePlaySocialPlatformProvider(ISocialManager manager, IGooglePlaySocialSettings settings)
            : base(settings, SocialPlatformType.GooglePlay)
        {
            // Requests such as GPSocialAuthorizeRequest call Manager.StartCoroutine, so a manager
            // must be supplied before any of them runs.
            this.manager = manager;

            // Activation comes before the feature providers are made, so any UnityEngine.Social
            // call they make while being built already reaches Play Games.
            PlayGamesPlatform.Activate();

            socialUsersProvider = new GPSocialUsersProvider(this);
            socialAchievementProvider = new GPSocialAchievementProvider(this);
            socialLeaderboardProvider = new GPSocialLeaderboardProvider(this);
            socialPostProvider = new GPSocialPostProvider(this);
        }

        /// <summary>
        /// The manager that created the provider; requests run their coroutines through it.
        /// </summary>
        public ISocialManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// Each feature property returns the instance made in the constructor, so callers share one
        /// provider per feature for as long as the platform lives.
        /// </summary>
        public override ISocialUsersProvider SocialUsersProvider
        {
            get { return socialUsersProvider; }
        }

        public override ISocialAchievementProvider SocialAchievementProvider
        {
            get { return socialAchievementProvider; }
        }

        public override ISocialLeaderboardProvider SocialLeaderboardProvider
        {
            get { return socialLeaderboardProvider; }
        }

        public override ISocialPostProvider SocialPostProvider
        {
            get { return socialPostProvider; }
        }
    }
}
