/*
 * Wraps a Unity IScore as a framework score for the GooglePlay platform. Leaderboard ID, user ID,
 * value and rank are read from the wrapped score on each access, so they track its current values.
 * LoadedScore exposes the score object itself.
 */
using UnityEngine.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards
{
    public class GPSocialScore : SocialScore
    {
        private readonly IScore score = null;

        public GPSocialScore(IScore score)
	    : base (SocialPlatformType.GooglePlay)
        {
            this.score = score;
        }

        /// <summary>
        /// Because it is virtual, a subclass may override it.
        /// </summary>
        public virtual string LeaderboardID
        {
            get
            {
                return score.leaderboardID;
            }
        }

        public override string UserID
        {
            get
            {
                return score.userID;
            }
        }

        public override long Value
        {
            get
            {
                return score.value;
            }
        }

        public override int Rank
        {
            get
            {
                return score.rank;
            }
        }

        public IScore LoadedScore
        {
            get
            {
                return score;
            }
        }
    }
}
