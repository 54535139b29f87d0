/*
 * Base for one entry on a platform's leaderboard: a score value, its user's ID and its rank.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards
{
    public abstract class SocialScore : SocialItem
    {
        public abstract long Value { get; }

        public abstract string UserID { get; }

        public abstract int Rank { get; }

        protected SocialScore(SocialPlatformType platformType) 
            : base(platformType)
        {
        }
    }
}
