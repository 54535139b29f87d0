/*
 * Google Play leaderboard provider: each operation returns a new request object bound to this
 * provider. Each request's constructor either starts the work or completes at once, so calling a
 * method here acts immediately.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards
{
    public class GPSocialLeaderboardProvider : SocialLeaderboardProvider<GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialLeaderboardProvider(GooglePlaySocialPlatformProvider platformProvider)
	    : base (platformProvider)
        {}

        public override ISocialGetLeaderboardsRequest GetLeaderboards()
        {
            return new GPSocialGetLeaderboardsRequest(this);
        }

        public override ISocialShowLeaderboardsRequest ShowLeaderboards()
        {
            return new GPSocialShowLeaderboardsRequest(this);
        }

        /// <summary>
        /// The userIds reach the request, whose constructor loads only the local user's score for
        /// the leaderboard.
        /// </summary>
        public override ISocialGetScoresRequest GetScores (SocialLeaderboard leaderboard, string[] userIds)
        {
		    return new GPSocialGetScoresRequest(leaderboard, userIds, this);
	    }

        /// <summary>
        /// The ranged request's constructor completes it with failure at once.
        /// </summary>
        public override ISocialGetScoresRequest GetScores (SocialLeaderboard leaderboard, int from, int count)
        {
            return new GPSocialGetScoresRequest(leaderboard, from, count, this);
        }

        /// <summary>
        /// The value is a long, the score type that Unity's Social API reports.
        /// </summary>
        public override ISocialUpdateScoreRequest UpdateScore (string leaderboardID, long value)
        {
            return new GPSocialUpdateScoreRequest(leaderboardID, value, this);
        }
    }
}
