/*
 * Wraps a Unity ILeaderboard as a framework leaderboard for the GooglePlay platform. The ID is
 * read from the wrapped object on every access, and the object itself is exposed so callers can
 * reach its loaded scores.
 */
using UnityEngine.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards
{
    public class GPSocialLeaderboard : SocialLeaderboard
    {
        private readonly ILeaderboard leaderboard = null;

        public GPSocialLeaderboard(ILeaderboard leaderboard)
	    : base (SocialPlatformType.GooglePlay)
        {
            this.leaderboard = leaderboard;
        }

        public override string LeaderboardID
        {
            get
            {
                return leaderboard.id;
            }
        }

        public ILeaderboard LoadedLeaderboard
        {
            get
            {
                return leaderboard;
            }
        }
    }
}
