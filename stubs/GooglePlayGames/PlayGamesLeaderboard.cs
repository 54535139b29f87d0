// Stands in for the Google Play Games plugin's GooglePlayGames.PlayGamesLeaderboard: a leaderboard
// whose scores PlayGamesPlatform fills from the ones reported in this run.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLeaderboard : ILeaderboard
    {
        private IScore ownScore;
        private IScore[] loadedScores = new IScore[0];

        internal PlayGamesLeaderboard()
        {
        }

        /// <summary>
        /// Only the signed-in player's score is held, so there is nobody else to filter out.
        /// </summary>
        public void SetUserFilter(string[] userIDs)
        {
        }

        public void LoadScores(Action<bool> callback)
        {
            PlayGamesPlatform.Instance.LoadScores(this, callback);
        }

        public bool loading
        {
            get { return false; }
        }

        public string id { get; set; }

        public UserScope userScope { get; set; }

        public UnityEngine.SocialPlatforms.Range range { get; set; }

        public TimeScope timeScope { get; set; }

        /// <summary>
        /// Null until the scores are loaded.
        /// </summary>
        public IScore localUserScore
        {
            get { return ownScore; }
        }

        public uint maxRange
        {
            get { return (uint)loadedScores.Length; }
        }

        public IScore[] scores
        {
            get { return loadedScores; }
        }

        public string title
        {
            get { return id; }
        }

        internal void SetScores(IScore localUserScore, IScore[] scores)
        {
            ownScore = localUserScore;
            loadedScores = scores;
        }
    }
}
