/*
 * Reports a long score to one leaderboard through Unity's Social API, going through whichever
 * platform is active there. It fails at once when authorization is missing.
 */
using UnityEngine.SocialPlatforms;
using DravonexFramework;
using GooglePlayGames.BasicApi.SavedGame;

using Assets.PriteLor.Scripts.Core.SocialPlatforms;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Leaderboards.Requests
{
    /// <summary>
    /// Sends a score to Google Play, logs the result and completes with it.
    /// </summary>
    public class GPSocialUpdateScoreRequest :
        SocialUpdateScoreRequest<GPSocialLeaderboardProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialUpdateScoreRequest(string leaderboardID, long value, GPSocialLeaderboardProvider provider)
        : base (provider)
        {
            // Without authorization the request completes with false and nothing is sent.
            if (IsAuthorized == false)
            {
                DebugController.Log("#gp.sc Fail! GPSocialUpdateScoreRequest.Constructor() - GooglePlay not authorized");
                Complete(false);
			    return;
            }

		    DebugController.Log("#gp.sc GPSocialUpdateScoreRequest.Constructor() - request");

            // The callback logs the ID, the value and the reported flag, then completes with that
            // flag, so the request's result matches the platform's answer.
            UnityEngine.Social.ReportScore(value, leaderboardID, 
                success => { DebugController.Log(string.Format(
                    "#gp.sc GPSocialUpdateScoreRequest.Constructor(leaderboardID = {0}, value = {1}) - response: {2}", 
                    leaderboardID, value, success));
                    Complete(success); }
                );
        }
    }
}
