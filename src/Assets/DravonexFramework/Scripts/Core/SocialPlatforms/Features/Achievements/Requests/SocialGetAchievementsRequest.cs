/*
 * Base for a request that fetches achievements through a matching achievement provider, whose
 * generic constraints tie the request to that provider's platform and settings types.
 */
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests
{
    public abstract class SocialGetAchievementsRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialGetAchievementsRequest
        where TProvider : SocialAchievementProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        /// <summary>
        /// Filled in by each platform's subclass with the achievements the request retrieved.
        /// </summary>
        public abstract List<SocialAchievement> SocialAchievements { get; }

        protected SocialGetAchievementsRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
