/*
 * Gives the result of an achievements fetch by reading the provider's SocialAchievements list on
 * every access. The result therefore reflects whatever the provider holds at that moment, not a
 * snapshot taken when the request was made.
 */
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using DravonexFramework;

using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Achievements.Requests
{
    public class GPSocialGetAchievementsRequest :
	SocialGetAchievementsRequest<GPSocialAchievementProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        private bool isSubscribed = false;

        public GPSocialGetAchievementsRequest(GPSocialAchievementProvider provider)
	    : base (provider)
        {}

        public override List<SocialAchievement> SocialAchievements
        {
            get
            {
                // Returns null when the provider's list has never been assigned.
                return Provider.SocialAchievements;
            }
        }

        public override void Dispose ()
        {
            base.Dispose ();
        }
    }
}
