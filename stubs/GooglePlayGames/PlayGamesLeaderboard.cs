// Stands in for the Google Play Games plugin's GooglePlayGames.PlayGamesLeaderboard: a leaderboard
// whose player's score PlayGamesPlatform fills from the ones reported in this run.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLeaderboard : ILeaderboard
    {
        private IScore ownScore;

        internal PlayGamesLeaderboard()
        {
        }

        public void LoadScores(Action<bool> callback)
        {
            PlayGamesPlatform.Instance.LoadScores(this, callback);
        }

        public string id { get; set; }

        public UserScope userScope { get; set; }

        public TimeScope timeScope { get; set; }

        /// <summary>
        /// Null until the scores are loaded.
        /// </summary>
        public IScore localUserScore
        {
            get { return ownScore; }
        }

        internal void SetScores(IScore localUserScore)
        {
            ownScore = localUserScore;
        }
    }
}
