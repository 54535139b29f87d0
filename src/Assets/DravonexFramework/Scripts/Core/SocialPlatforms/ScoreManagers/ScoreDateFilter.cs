/*
 * Time span for score queries: all time, a week, or today; AllTime is the zero default.
 */
namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.ScoreManagers
{
    public enum ScoreDateFilter
    {
        AllTime = 0,
        Week = 1,
        Today = 2
    }
}
