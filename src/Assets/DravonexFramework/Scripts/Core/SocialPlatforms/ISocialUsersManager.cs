/*
 * Coroutine-style lookups on a chosen platform, of users by params IDs or of the current user's
 * friends. Unlike the score manager, each callback receives an array of responses rather than a
 * single one.
 */
using System;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Responses;
using System.Collections;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    public interface ISocialUsersManager
    {
        IEnumerator GetUsers(SocialPlatformType platformType, Action<SocialResponseWithItems<SocialUser>[]> callback, params string[] userIDs);

        IEnumerator GetFriends(SocialPlatformType platformType, Action<SocialResponseWithItems<SocialUser>[]> callback);
    }
}
