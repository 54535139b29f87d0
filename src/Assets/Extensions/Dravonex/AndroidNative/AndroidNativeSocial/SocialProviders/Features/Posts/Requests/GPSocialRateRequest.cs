using UnityEngine;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Posts.Requests
{
    /// <summary>
    /// Opens the application's store page, where the player can rate it.
    /// </summary>
    public class GPSocialRateRequest : SocialRateRequest<GPSocialPostProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialRateRequest(GPSocialPostProvider provider)
        : base (provider)
        {
            string url = Provider.PlatformProvider.Settings.ApplicationUrl;

            DebugController.Log("#gp.rt GPSocialRateRequest.Constructor() - open " + url);

            Application.OpenURL(url);

            // Success means only that the store page was opened, not that the player rated.
            Complete(true);
        }
    }
}
