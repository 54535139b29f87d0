using GooglePlayGames;

using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Achievements.Requests
{
    public class GPSocialShowAchievementsRequest :
        SocialShowAchievementsRequest<GPSocialAchievementProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialShowAchievementsRequest(GPSocialAchievementProvider provider)
        : base (provider)
        {}
    }
}
