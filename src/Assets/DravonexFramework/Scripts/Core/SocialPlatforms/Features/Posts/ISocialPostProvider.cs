/*
 * Contract for outgoing social actions. It can post text with a Unity Texture2D, share a link with
 * its title, description and photo URL, and start a rating, an invite or an app request built from
 * AppRequestParameters. Each action returns its own request type.
 */
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts
{
    public interface ISocialPostProvider : ISocialFeatureProvider
    {
        ISocialPostRequest Post(string text, Texture2D texture);

        ISocialShareLinkRequest ShareLink(string contentUrl, string contentTitle, string contentDescription, string photoUrl);

        ISocialRateRequest Rate();

        ISocialInviteRequest Invite();

        ISocialSendAppRequestRequest AppRequest(AppRequestParameters appRequestParameters);
        
    }
}
