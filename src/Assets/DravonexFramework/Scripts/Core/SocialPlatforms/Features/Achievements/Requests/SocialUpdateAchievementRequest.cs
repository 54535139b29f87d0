/*
 * Base for a request that reports achievement progress, bound by its generic constraints to a
 * matching achievement provider, platform provider and settings type.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests
{
    public abstract class SocialUpdateAchievementRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialUpdateAchievementRequest
        where TProvider : SocialAchievementProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialUpdateAchievementRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
