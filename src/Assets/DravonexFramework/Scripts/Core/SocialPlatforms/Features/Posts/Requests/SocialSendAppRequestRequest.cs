/*
 * Base for a request that sends app requests through a post provider; subclasses expose the IDs of
 * the requests that were sent.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Posts;

namespace Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Posts.Requests
{
    public abstract class SocialSendAppRequestRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialSendAppRequestRequest
        where TProvider : SocialPostProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        public abstract List<string> RequestIDs { get; }

        protected SocialSendAppRequestRequest(TProvider provider)
            : base(provider)
        {
        }
    }
}
