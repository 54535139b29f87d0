/*
 * A request whose result is a list of scores, read alongside its inherited completion and success
 * state.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards.Requests
{
    public interface ISocialGetScoresRequest : IRequest
    {
        List<SocialScore> Scores { get; }
    }
}
