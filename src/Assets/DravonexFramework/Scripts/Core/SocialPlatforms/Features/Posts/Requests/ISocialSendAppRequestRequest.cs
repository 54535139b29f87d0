/*
 * A request that, beyond its completion and success state, exposes the IDs of the app requests it
 * sent.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    public interface ISocialSendAppRequestRequest : IRequest
    {
        List<string> RequestIDs { get; }
    }
}
