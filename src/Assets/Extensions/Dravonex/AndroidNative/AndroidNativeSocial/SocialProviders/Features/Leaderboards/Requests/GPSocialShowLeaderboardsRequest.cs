/*
 * Opens the Google Play leaderboard UI after checking authorization, with the configured
 * leaderboard IDs deciding the view. Exactly one ID opens that leaderboard's own screen, and the
 * request completes when its callback fires. Any other count opens Unity's generic leaderboard UI
 * and completes at once.
 */
using System.Collections.Generic;

using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests;

using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.SavedGame;

using DravonexFramework;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards.Requests
{
    public class GPSocialShowLeaderboardsRequest :
        SocialShowLeaderboardsRequest<GPSocialLeaderboardProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialShowLeaderboardsRequest(GPSocialLeaderboardProvider provider)
	    : base (provider)
        {
            if (IsAuthorized == false)
            {
                DebugController.Log("#gp.lb Fail! GPSocialShowLeaderboardsRequest.Constructor() - GooglePlay not authorized");
                Complete(false);
			    return;
            }

            // Copies the settings' values into a list so the first ID can be taken by index and
            // all IDs can be logged.
            List<string> leaderboardsIds = new List<string>(Provider.PlatformProvider.Settings.LeaderBoardIDs.Values);

            DebugController.Log("#gp.lb GPSocialShowLeaderboardsRequest.Constructor() - request: leaderboardsIds = " + ListHelper.ToString(", ", leaderboardsIds));

            if (leaderboardsIds.Count == 1)
            {
                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(
                    leaderboardsIds[0],
                    status =>
                        {
                            DebugController.Log("#gp.lb GPSocialShowLeaderboardsRequest.Constructor() - response (show concrete leaderbord) : UI status = " + status);
                            // Completes with true whatever UI status is reported; the status is
                            // only logged.
                            Complete(true);
                        }
                );
                
            }
            else
            {
                // This branch covers both zero IDs and several; Social.ShowLeaderboardUI uses
                // Unity's active social platform.
                UnityEngine.Social.ShowLeaderboardUI();

                DebugController.Log("#gp.lb GPSocialShowLeaderboardsRequest.Constructor() - response (show all leaderboards)");

                // Completes right after the call, without any callback from the UI.
                Complete(true);
            }
        }
    }
}
