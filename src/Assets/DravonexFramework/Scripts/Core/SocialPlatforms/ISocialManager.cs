/*
 * Social manager that returns the current user for one platform or for several at once and lists
 * the available platforms. It runs coroutines through Unity and raises an event when the current
 * user changes.
 */
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users;
using System.Collections;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms
{
    public interface ISocialManager
    {
        SocialUser GetCurrentUser(SocialPlatformType platformType);
        SocialUser[] GetCurrentUsers(params SocialPlatformType[] platformTypes);
        SocialPlatformType[] GetAvailablePlatforms();
        UnityEngine.Coroutine StartCoroutine(IEnumerator enumerator);

        event SocialCurrentUserChangedEventHandler CurrentUserChanged;
    }
}
