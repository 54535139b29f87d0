/*
 * Completes at once when the player is already authenticated. Otherwise it calls
 * Social.localUser.Authenticate and, if no answer has come yet, runs a real-time timeout coroutine
 * on the platform's manager. The callback or the timeout, whichever comes first, completes the
 * request, and the IsComplete checks make the later one do nothing.
 */
using System.Collections;
using UnityEngine;
using DravonexFramework;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Users.Requests
{
    /// <summary>
    /// Signs the local player in to Google Play and makes them the platform's current user. A
    /// sign-in that does not answer within the settings' AuthorizeTimeout fails.
    /// </summary>
    public class GPSocialAuthorizeRequest :
        SocialAuthorizeRequest<GPSocialUsersProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialAuthorizeRequest(GPSocialUsersProvider provider)
        : base (provider)
        {
            if (Social.localUser.authenticated)
            {
                DebugController.Log("#gp.us GPSocialAuthorizeRequest.Constructor() - already authorized");
                onAuthenticated(true);
                return;
            }

            DebugController.Log("#gp.us GPSocialAuthorizeRequest.Constructor() - request");

            Social.localUser.Authenticate(onAuthenticated);

            // Authenticate may answer before it returns, so the timeout starts only when no answer
            // has come yet.
            if (IsComplete() == false)
            {
                Provider.PlatformProvider.Manager.StartCoroutine(
                    waitTimeout(Provider.PlatformProvider.Settings.AuthorizeTimeout)
                );
            }
        }

        private void onAuthenticated(bool ok)
        {
            // An answer that comes after the timeout is dropped.
            if (IsComplete())
            {
                return;
            }

            DebugController.Log("#gp.us GPSocialAuthorizeRequest.onAuthenticated() - response: " + ok + ", user = " + Social.localUser.id);

            if (ok == true)
            {
                // Only a successful answer sets CurrentUser; a failure leaves it as it was.
                Provider.PlatformProvider.CurrentUser = new GPSocialUser(Social.localUser);
            }

            Complete(ok);
        }

        private IEnumerator waitTimeout(float timeout)
        {
            // Real-time seconds go on counting while Time.timeScale is 0, so the request still
            // times out in a paused game.
            yield return new WaitForSecondsRealtime(timeout);

            if (IsComplete() == false)
            {
                DebugController.Log("#gp.us Fail! GPSocialAuthorizeRequest.waitTimeout() - no response in " + timeout + " s");
                Complete(false);
            }
        }
    }
}
