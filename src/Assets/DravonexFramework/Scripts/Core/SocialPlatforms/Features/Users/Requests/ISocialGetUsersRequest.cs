/*
 * A request that exposes the fetched users as a list; SocialUser is imported from the PriteLor
 * namespace.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
    public interface ISocialGetUsersRequest : IRequest
    {
        List<SocialUser> Users { get; }
    }
}
