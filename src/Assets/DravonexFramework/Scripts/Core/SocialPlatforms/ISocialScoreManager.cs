/*
 * Coroutine-style score lookups on a chosen platform. Each method returns an IEnumerator and
 * reports through a callback that takes one response with SocialScore items. Scores are selected
 * either by a params list of user IDs or by a start and count.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Leaderboards;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Responses;
using System;
using System.Collections;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    public interface ISocialScoreManager
    {
        IEnumerator GetScores(SocialPlatformType platformType, Action<SocialResponseWithItems<SocialScore>> callback, params string[] userIDs);

        IEnumerator GetScores(SocialPlatformType platformType, Action<SocialResponseWithItems<SocialScore>> callback, int from, int count);
    }
}
