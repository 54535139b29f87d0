/*
 * Base for a request that shows the achievements view, bound by its generic constraints to a
 * matching achievement provider, platform provider and settings type.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests
{
    public abstract class SocialShowAchievementsRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialShowAchievementsRequest
        where TProvider : SocialAchievementProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialShowAchievementsRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
