/*
 * Declares what the posting feature must offer on one social platform. A concrete provider built
 * over a platform provider has to supply posting text with a Unity texture, sharing a link,
 * rating, inviting and sending app requests. Each of these returns a request object that the
 * caller follows for the outcome.
 */
namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Posts
{
    using UnityEngine;

    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

    public abstract class SocialPostProvider<TPlatformProvider, TSettings>
        : SocialFeatureProvider<TPlatformProvider, TSettings>, ISocialPostProvider
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        /// <summary>
        /// The platform provider goes to the feature base, which keeps it for PlatformProvider and
        /// derives IsAuthorized from it.
        /// </summary>
        protected SocialPostProvider(TPlatformProvider platformProvider)
            : base(platformProvider)
        {
        }

        public abstract ISocialPostRequest Post(string text, Texture2D texture);

        public abstract ISocialShareLinkRequest ShareLink(string contentUrl, string contentTitle, string contentDescription, string photoUrl);

        public abstract ISocialRateRequest Rate();

        public abstract ISocialInviteRequest Invite();

        public abstract ISocialSendAppRequestRequest AppRequest(AppRequestParameters appRequestParameters);
    }
}
