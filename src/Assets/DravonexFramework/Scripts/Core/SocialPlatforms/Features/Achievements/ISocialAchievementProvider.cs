/*
 * Contract for the achievements part of a social feature provider: fetch the achievement list,
 * show achievements, and update one achievement with a float progress. Each call returns its own
 * request object rather than a direct result.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements
{
    public interface ISocialAchievementProvider : ISocialFeatureProvider
    {
        ISocialGetAchievementsRequest GetAchievements();

        ISocialShowAchievementsRequest ShowAchievements();

        ISocialUpdateAchievementRequest Update(SocialAchievement achievement, float progress);
    }
}
