/*
 * Google Play post provider: Post and Rate each return a new request bound to this provider.
 * ShareLink, Invite and AppRequest return null, so callers must check for null before using those
 * results.
 */
using UnityEngine;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Posts;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests;
using Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Posts.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidNativeSocial.SocialProviders.Features.Posts
{
    public class GPSocialPostProvider : SocialPostProvider<GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
    {
        public GPSocialPostProvider(GooglePlaySocialPlatformProvider platformProvider)
	    : base (platformProvider)
        {}

        /// <summary>
        /// The request's constructor starts the share straight away, so on a device this call
        /// already launches the share intent.
        /// </summary>
        public override ISocialPostRequest Post(string text, Texture2D texture)
        {
            return new GPSocialPostRequest(text, texture, this);
        }

        public override ISocialShareLinkRequest ShareLink(string contentUrl, string contentTitle, string contentDescription,
            string photoUrl)
        {
            // Every argument is ignored here.
            return null;
        }

        public override ISocialRateRequest Rate()
        {
            // GPSocialRateRequest is created with only the provider.
            return new GPSocialRateRequest(this);
        }

        public override ISocialInviteRequest Invite()
        {
            return null;
        }

        public override ISocialSendAppRequestRequest AppRequest(AppRequestParameters appRequestParameters)
        {
            return null;
        }
    }
}
