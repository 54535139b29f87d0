using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms.Features.Users.Requests;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Features.Users.Requests
{
    /// <summary>
    /// Base for requests that load users or friends; subclasses fill Users from the platform reply.
    /// </summary>
    public abstract class SocialGetUsersRequest<TProvider, TPlatformProvider, TSettings>
        : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialGetUsersRequest
        where TProvider : SocialUsersProvider<TPlatformProvider, TSettings>
        where TPlatformProvider : SocialPlatformProvider<TSettings>
        where TSettings : ISocialSettings
    {
        /// <summary>
        /// Gets the users.
        /// </summary>
        /// <value>
        /// The users.
        /// </value>
        public abstract List<SocialUser> Users { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SocialGetUsersRequest"/> class.
        /// </summary>
        /// <param name="provider">Provider.</param>
		protected SocialGetUsersRequest(TProvider provider)
            : base(provider)
        {
			
        }
    }
}
