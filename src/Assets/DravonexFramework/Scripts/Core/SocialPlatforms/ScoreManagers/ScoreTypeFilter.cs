/*
 * Chooses whether a score query covers friends only or all players; Friends is zero.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.ScoreManagers
{
    public enum ScoreTypeFilter
    {
        Friends = 0,
        All = 1
    }
}
