// Stands in for the Google Play Games plugin's GooglePlayGames.PlayGamesScore: one player's score on
// a leaderboard.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesScore : IScore
    {
        private readonly string playerId;
        private readonly int scoreRank;

        internal PlayGamesScore(string leaderboardId, string playerId, long value, int rank)
        {
            leaderboardID = leaderboardId;
            this.playerId = playerId;
            this.value = value;
            scoreRank = rank;
        }

        public void ReportScore(Action<bool> callback)
        {
            PlayGamesPlatform.Instance.ReportScore(value, leaderboardID, callback);
        }

        public string leaderboardID { get; set; }

        public long value { get; set; }

        public string userID
        {
            get { return playerId; }
        }

        /// <summary>
        /// 0 when the player has no score on the leaderboard.
        /// </summary>
        public int rank
        {
            get { return scoreRank; }
        }
    }
}
