/*
 * Declares the achievement feature for a social platform. Each operation returns an
 * interface-typed request object built on the same platform provider and settings. The platform
 * provider is handed to SocialFeatureProvider at construction.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests;
using Assets.PriteLor.Scripts.Core.SocialPlatforms;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements
{
    public abstract class SocialAchievementProvider<TPlatformProvider, TSettings> : SocialFeatureProvider<TPlatformProvider, TSettings>, ISocialAchievementProvider
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        public abstract ISocialShowAchievementsRequest ShowAchievements();

        public abstract ISocialGetAchievementsRequest GetAchievements();

        /// <summary>
        /// progress is expected on the 0 to 100 scale that SocialAchievement defines.
        /// </summary>
        public abstract ISocialUpdateAchievementRequest Update(SocialAchievement achievement, float progress);

        protected SocialAchievementProvider(TPlatformProvider platformProvider)
            : base(platformProvider)
        {
        }
    }
}
