/*
 * Callback-based score service and log context. It queries a leaderboard by ID, filtered to
 * friends or all players and by a time span. It also posts a long score value and is told when the
 * social user changes.
 */
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.ScoreManagers
{
    public interface IScoreManager : ILogContext
    {
        void GetScores(string leaderboardID, ScoreTypeFilter scoreType, ScoreDateFilter scoreDate, GetScoreEventHandler callback);

        void UpdateScore(string leaderboardID, long value, SetScoreEventHandler callback);

        void OnUserChanged(SocialUser user);
    }
}
