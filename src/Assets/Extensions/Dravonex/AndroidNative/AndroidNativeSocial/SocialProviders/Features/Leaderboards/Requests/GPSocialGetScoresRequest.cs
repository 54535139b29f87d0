/*
 * Fetches leaderboard scores from Google Play. The user-ID constructor ignores the IDs and loads
 * only the local user's global all-time score for the given leaderboard, adding it to Scores when
 * the load succeeds. The range constructor completes with failure at once.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.SavedGame;

using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests;

using System.Collections.Generic;

using DravonexFramework;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards.Requests
{
    public class GPSocialGetScoresRequest :
        SocialGetScoresRequest<GPSocialLeaderboardProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        /// <summary>
        /// Holds at most one score, because only a successful load adds to it.
        /// </summary>
        private List<SocialScore> scores = new List<SocialScore>();

        public GPSocialGetScoresRequest(SocialLeaderboard leaderboard, string[] userIDs, GPSocialLeaderboardProvider provider)
             : base (provider)
        {
             loadLocalUserScore(leaderboard);
        }

        public GPSocialGetScoresRequest(SocialLeaderboard leaderboard, int from, int count, GPSocialLeaderboardProvider provider)
        : base (provider)
        {
            Complete(false);
        }

        public override List<SocialScore> Scores
        {
            get
            {
                return scores;
            }
        }

        private void loadLocalUserScore(SocialLeaderboard leaderboard)
        {
            // When authorization fails the request completes without contacting Google Play.
            if (IsAuthorized == false)
            {
                DebugController.Log("#gp.sc Fail! GPSocialGetScoresRequest.loadLocalUserScores() - GooglePlay not authorized");
                Complete(false);
			    return;
            }

            DebugController.Log("#gp.sc GPSocialGetScoresRequest.loadLocalUserScores() - request: leaderboardID = " + leaderboard.LeaderboardID);

            // A fresh leaderboard object is built from the ID instead of reusing the one passed
            // in, so only that ID matters.
            var lb = GooglePlayGames.PlayGamesPlatform.Instance.CreateLeaderboard();
            lb.id = leaderboard.LeaderboardID;
            lb.userScope = UserScope.Global;
            lb.timeScope = TimeScope.AllTime;

		    lb.LoadScores
            (
                  ok =>
                  {
                    DebugController.Log("#gp.sc GPSocialGetScoresRequest.loadLocalUserScores() - response: " + ok + ", localUserScore = " + lb.localUserScore.value);

                    if (ok == true)
                    {
                        // Only localUserScore is wrapped; no other loaded scores are copied into
                        // Scores.
                        scores.Add(new GPSocialScore(lb.localUserScore));
                    }

                    // Completes with the load's own result, so after a failed load Scores stays
                    // empty.
                    Complete(ok);
                }
            );
	    }
    }
}
