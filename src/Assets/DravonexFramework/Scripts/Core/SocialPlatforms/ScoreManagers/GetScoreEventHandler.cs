/*
 * Callback shape for a score query: a success flag plus the list of returned scores.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.ScoreManagers
{
    public delegate void GetScoreEventHandler(bool success, List<SocialScore> scores);
}
