/*
 * Loads every leaderboard named in the platform settings through Google Play and completes once
 * all loads have answered. The constructor checks authorization and builds one global all-time
 * leaderboard per configured ID, then starts all loads. Each callback counts down a shared counter
 * and collects the leaderboards that loaded.
 */
using System.Collections.Generic;

using GooglePlayGames.BasicApi.SavedGame;

using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests;

using UnityEngine.SocialPlatforms;

using DravonexFramework;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards.Requests
{
    public class GPSocialGetLeaderboardsRequest :
        SocialGetLeaderboardsRequest<GPSocialLeaderboardProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        /// <summary>
        /// Counts the load callbacks still outstanding; it is set to the leaderboard count before
        /// any load starts and is decremented by each callback.
        /// </summary>
        private int waitResponsesCount = 0;
        /// <summary>
        /// Collects only the leaderboards whose load succeeded, in the order their callbacks
        /// arrive.
        /// </summary>
        private readonly List<SocialLeaderboard> socialLeaderboards = new List<SocialLeaderboard>();

        public GPSocialGetLeaderboardsRequest(GPSocialLeaderboardProvider provider)
	    : base (provider)
        {
            // Without authorization the request fails before any leaderboard is created.
            if (IsAuthorized == false)
            {
                DebugController.Log("#gp.lb Fail! GPSocialGetLeaderboardsRequest.Constructor() - GooglePlay not authorized");
                Complete(false);
			    return;
            }

            var leaderboards = new  List<ILeaderboard>();
                    
            foreach (var id in Provider.PlatformProvider.Settings.LeaderBoardIDs.Values)
            {
                var leaderboard     = GooglePlayGames.PlayGamesPlatform.Instance.CreateLeaderboard();
                leaderboard.id      = id;
                leaderboard.userScope = UserScope.Global;
                leaderboard.timeScope = TimeScope.AllTime;
                leaderboards.Add(leaderboard);
            }

            // With no configured IDs there is nothing to wait for, so the request fails here;
            // otherwise the counter would start at zero and no callback would ever reach the
            // completion check.
            if (ListHelper.IsEmpty(leaderboards))
            {
                DebugController.Log("#gp.lb Fail! GPSocialGetLeaderboardsRequest.Constructor() - leaderboards is empty");
                Complete(false);
                return;
            }

            DebugController.Log("#gp.lb GPSocialGetLeaderboardsRequest.Constructor() - request");

            // It is set before any load starts, so a callback that answers synchronously cannot
            // bring the counter to zero early.
            waitResponsesCount = leaderboards.Count;

            foreach (var browseLeaderboard in leaderboards)
            {
                // The per-iteration copy lets each callback capture its own leaderboard; before C#
                // 5 the foreach variable was shared across iterations.
                var leaderboard = browseLeaderboard;

                browseLeaderboard.LoadScores
                (
                      ok =>
			          {
                        DebugController.Log("#gp.lb GPSocialGetLeaderboardsRequest.Constructor() - response: " + ok);

                        waitResponsesCount--;

                        if (ok == true)
                        {
                            socialLeaderboards.Add(new GPSocialLeaderboard(leaderboard));
                            DebugController.Log("#gp.lb GPSocialGetLeaderboardsRequest.Constructor() - leaderboard loaded : id = " + leaderboard.id + ", score = " + leaderboard.localUserScore.value);
                        }
                        else
                        {
                            DebugController.Log("#gp.lb GPSocialGetLeaderboardsRequest.Constructor() - load error : id = " + leaderboard.id);
                        }

                        // Example: with three IDs of which two load, the counter goes 3, 2, 1, 0,
                        // and the third callback completes the request with true and two
                        // leaderboards.
                        if (waitResponsesCount <= 0)
                        {
                            DebugController.Log("#gp.lb GPSocialGetLeaderboardsRequest.Constructor() - all leaderboards loaded : leaderboards.Count = " + socialLeaderboards.Count);
                            // The request succeeds when at least one leaderboard loaded, even if
                            // others failed.
                            Complete(ListHelper.IsEmpty(socialLeaderboards) == false);
                        }
                    }
                ); 
            }
        }

        public override List<SocialLeaderboard> SocialLeaderboards
        {
            get
            {
                return socialLeaderboards;
            }
        }
    }
}
