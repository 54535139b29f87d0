/*
 * Contract for the leaderboard part of a social feature provider: list leaderboards, show them,
 * read scores, and post a long score value. Scores are read either for specific user IDs or as a
 * window given by a start position and a count. UpdateScore names its leaderboard by ID string,
 * while GetScores takes a SocialLeaderboard object.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards
{
    public interface ISocialLeaderboardProvider : ISocialFeatureProvider
    {
        ISocialGetLeaderboardsRequest GetLeaderboards();

        ISocialShowLeaderboardsRequest ShowLeaderboards();
        
        ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, string[] userIds);

        ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, int from, int count);

        ISocialUpdateScoreRequest UpdateScore(string leaderboardID, long value);
    }
}
