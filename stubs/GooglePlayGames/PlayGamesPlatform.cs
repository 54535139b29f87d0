// Stands in for the Google Play Games plugin's GooglePlayGames.PlayGamesPlatform, the social platform
// that Social.Active hands on to. No sign-in service is reached: Authenticate signs in a local
// player, the scores reported are kept in memory for the run and answered back from there, and
// the Play Games screens are only written to the log.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform instance;

        private readonly PlayGamesLocalUser player = new PlayGamesLocalUser();

        /// <summary>
        /// The signed-in player's best score on each leaderboard, keyed by leaderboard id.
        /// </summary>
        private readonly Dictionary<string, PlayGamesScore> bestScores = new Dictionary<string, PlayGamesScore>();

        private PlayGamesPlatform()
        {
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        /// <summary>
        /// Signs the player out and forgets the scores held, as on a fresh device;
        /// the next Instance is a new platform.
        /// </summary>
        public static void ResetAll()
        {
            instance = null;
        }

        /// <summary>
        /// Makes Play Games the platform behind UnityEngine.Social.
        /// </summary>
        public static PlayGamesPlatform Activate()
        {
            Logger.d("Activating PlayGamesPlatform.");
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return player; }
        }

        public void Authenticate(ILocalUser user, Action<bool> callback)
        {
            player.SignIn();
            Logger.d("Authentication succeeded: " + player.id);
            callback?.Invoke(true);
        }

        public ILeaderboard CreateLeaderboard()
        {
            return new PlayGamesLeaderboard();
        }

        /// <summary>
        /// Keeps the score as the player's best on the leaderboard when it is higher than the one
        /// held.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!player.authenticated)
            {
                Logger.d("ReportScore can only be called after authentication.");
                callback?.Invoke(false);
                return;
            }

            Logger.d(string.Format("ReportScore: score={0}, board={1}", score, board));
            PlayGamesScore best;
            if (!bestScores.TryGetValue(board, out best) || score > best.value)
            {
                bestScores[board] = new PlayGamesScore(board, player.id, score, 1);
            }
            callback?.Invoke(true);
        }

        public void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            IScore score = getLocalUserScore(leaderboardID);
            callback?.Invoke(score != null ? new IScore[] { score } : new IScore[0]);
        }

        /// <summary>
        /// Fills the leaderboard with the signed-in player's score. Before any score is reported
        /// the player's score reads 0 with no rank.
        /// </summary>
        public void LoadScores(ILeaderboard board, Action<bool> callback)
        {
            if (!player.authenticated)
            {
                Logger.d("LoadScores can only be called after authentication.");
                callback?.Invoke(false);
                return;
            }

            PlayGamesLeaderboard leaderboard = (PlayGamesLeaderboard)board;
            PlayGamesScore score = getLocalUserScore(board.id);
            leaderboard.SetScores(score ?? new PlayGamesScore(board.id, player.id, 0, 0));
            callback?.Invoke(true);
        }

        public void ShowLeaderboardUI()
        {
            Logger.d("ShowLeaderboardUI: all leaderboards");
        }

        public void ShowLeaderboardUI(string leaderboardId, Action<UIStatus> callback)
        {
            if (!player.authenticated)
            {
                Logger.d("ShowLeaderboardUI can only be called after authentication.");
                callback?.Invoke(UIStatus.NotAuthorized);
                return;
            }

            Logger.d("ShowLeaderboardUI: " + leaderboardId);
            callback?.Invoke(UIStatus.Valid);
        }

        public void ShowAchievementsUI()
        {
            Logger.d("ShowAchievementsUI");
        }

        private PlayGamesScore getLocalUserScore(string leaderboardID)
        {
            PlayGamesScore best;
            if (!player.authenticated || leaderboardID == null || !bestScores.TryGetValue(leaderboardID, out best))
            {
                return null;
            }
            return best;
        }
    }
}
