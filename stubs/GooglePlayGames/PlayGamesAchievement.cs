// Stands in for the Google Play Games plugin's GooglePlayGames.PlayGamesAchievement: the player's
// progress on one achievement.
using System;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesAchievement : IAchievement
    {
        internal PlayGamesAchievement()
        {
        }

        public void ReportProgress(Action<bool> callback)
        {
            PlayGamesPlatform.Instance.ReportProgress(id, percentCompleted, callback);
        }

        public string id { get; set; }

        public double percentCompleted { get; set; }

        public bool completed
        {
            get { return percentCompleted >= 100.0; }
        }

        public bool hidden
        {
            get { return false; }
        }

        public DateTime lastReportedDate
        {
            get { return DateTime.MinValue; }
        }
    }
}
