/*
 * Base for one platform's leaderboard, identified by LeaderboardID, with the platform type passed
 * on to SocialItem.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards
{
    public abstract class SocialLeaderboard : SocialItem
    {
        public abstract string LeaderboardID { get; }

        protected SocialLeaderboard(SocialPlatformType platformType)
            : base(platformType)
        {
        }
    }
}
