/*
 * A request that exposes the fetched achievements as a list, on top of the completion and success
 * state it inherits from IRequest.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Achievements.Requests
{
    public interface ISocialGetAchievementsRequest : IRequest
    {
        List<SocialAchievement> SocialAchievements { get; }
    }
}
