/*
 * Declares the leaderboard feature for a social platform. Each operation returns an
 * interface-typed request: listing leaderboards, reading scores, submitting a score or showing the
 * leaderboard view. The platform provider is handed to SocialFeatureProvider at construction.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests;
using Assets.PriteLor.Scripts.Core.SocialPlatforms;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards
{
    public abstract class SocialLeaderboardProvider<TPlatformProvider, TSettings> :  SocialFeatureProvider<TPlatformProvider, TSettings> , ISocialLeaderboardProvider
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        protected SocialLeaderboardProvider(TPlatformProvider platformProvider) 
            : base(platformProvider)
        {
        }

        public abstract ISocialGetLeaderboardsRequest GetLeaderboards();

        public abstract ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, string[] userIds);
        
        public abstract ISocialGetScoresRequest GetScores(SocialLeaderboard leaderboard, int @from, int count);

        /// <summary>
        /// Takes the leaderboard by its ID string rather than a SocialLeaderboard object.
        /// </summary>
        public abstract ISocialUpdateScoreRequest UpdateScore(string leaderboardID, long value);

        public abstract ISocialShowLeaderboardsRequest ShowLeaderboards();
    }
}
