/*
 * Request for updating a Google Play achievement, of which only the provider reaches the base
 * class. The constructor converts the achievement to GPSocialAchievement, and Dispose defers to
 * the base.
 */
using DravonexFramework;
using GooglePlayGames;

using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Achievements.Requests
{
    public class GPSocialUpdateAchievementRequest :
        SocialUpdateAchievementRequest<GPSocialAchievementProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        private bool isSubscribed = false;

        public GPSocialUpdateAchievementRequest(
            SocialAchievement achievement, float progress, GPSocialAchievementProvider provider
        )
        : base (provider)
        {
            // The as cast yields null instead of throwing when the achievement is null or belongs
            // to another SocialAchievement subclass.
            GPSocialAchievement gpAchievement = achievement as GPSocialAchievement;
        }

        public override void Dispose ()
        {
            base.Dispose ();
        }
    }
}
