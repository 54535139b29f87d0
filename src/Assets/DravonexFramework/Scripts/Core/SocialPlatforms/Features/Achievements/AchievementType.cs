/*
 * Two-valued flag separating incremental achievements, stored as 1, from ones that are not, stored
 * as 0.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements
{
    public enum AchievementType
    {
        NotIncremental = 0,
        Incremental = 1,
    }
}
