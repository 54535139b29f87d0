using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    /// <summary>
    /// Base for platform providers; settings and platform type are fixed at construction. The
    /// subclass creates the feature providers, and the requests set CurrentUser.
    /// </summary>
    public abstract class SocialPlatformProvider<TSettings> : ISocialPlatformProvider where TSettings : ISocialSettings
    {
        private readonly TSettings settings;
        private readonly SocialPlatformType platformType;

        private SocialUser currentUser;

        public event SocialCurrentUserChangedEventHandler CurrentUserChanged;

        protected SocialPlatformProvider(TSettings settings, SocialPlatformType platformType)
        {
            this.settings = settings;
            this.platformType = platformType;
        }

        public SocialPlatformType PlatformType
        {
            get { return platformType; }
        }

        public abstract ISocialUsersProvider SocialUsersProvider { get; }
        public abstract ISocialAchievementProvider SocialAchievementProvider { get; }
        public abstract ISocialLeaderboardProvider SocialLeaderboardProvider { get; }
        public abstract ISocialPostProvider SocialPostProvider { get; }

        public TSettings Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// Explicit implementation exposes the typed settings through the interface while
        /// requests keep the strongly typed Settings.
        /// </summary>
        ISocialSettings ISocialPlatformProvider.Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// Null while nobody is signed in. CurrentUserChanged is raised only when the user really
        /// changes, so signing the same account in again raises nothing.
        /// </summary>
        public SocialUser CurrentUser
        {
            get { return currentUser; }
            set
            {
                if (Equals(currentUser, value))
                {
                    return;
                }

                currentUser = value;
                if (CurrentUserChanged != null)
                {
                    CurrentUserChanged(platformType);
                }
            }
        }
    }
}
