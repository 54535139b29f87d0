/*
 * Acts as the Google Play achievements provider: each public operation returns a new request
 * object bound to this provider, and that request works through it. The provider also holds a
 * settable achievements list, which GPSocialGetAchievementsRequest returns as its result.
 */
using System.Collections.Generic;

using GooglePlayGames.BasicApi;
using DravonexFramework;

using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Achievements
{
    public class GPSocialAchievementProvider :
        SocialAchievementProvider<GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        /// <summary>
        /// Stays null until it is assigned through SocialAchievements, and readers get this same
        /// list instance rather than a copy.
        /// </summary>
        private List<SocialAchievement> socialAchievements = null;

        public GPSocialAchievementProvider(GooglePlaySocialPlatformProvider platformProvider)
        : base (platformProvider)
        {}

        public override ISocialShowAchievementsRequest ShowAchievements()
        {
            return new GPSocialShowAchievementsRequest(this);
        }

        public override ISocialGetAchievementsRequest GetAchievements()
        {
            return new GPSocialGetAchievementsRequest(this);
        }

        /// <summary>
        /// The achievement and the progress go only to the request's constructor; the provider
        /// stores neither.
        /// </summary>
        public override ISocialUpdateAchievementRequest Update(SocialAchievement achievement, float progress)
        {
            return new GPSocialUpdateAchievementRequest(achievement, progress, this);
        }

        public List<SocialAchievement> SocialAchievements
        {
		    get
		    {
			    return socialAchievements;
		    }
            set
            {
                socialAchievements = value;
            }
        }
    }
}
