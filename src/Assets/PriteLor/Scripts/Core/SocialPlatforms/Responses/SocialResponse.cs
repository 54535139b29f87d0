/*
 * Result of a social operation that records whether it succeeded and which platform answered; the
 * item-carrying responses derive from it.
 */
namespace Assets.PriteLor.Scripts.Core.SocialPlatforms.Responses
{
    using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;
    using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

    public class SocialResponse : IResponse
    {
        private readonly bool isSuccess;

        private readonly SocialPlatformType platformType;

        /// <summary>
        /// Both values are fixed here and only exposed through read-only properties.
        /// </summary>
        public SocialResponse(bool isSuccess, SocialPlatformType platformType)
        {
            this.isSuccess = isSuccess;
            this.platformType = platformType;
        }

        public bool IsSuccess
        {
            get { return isSuccess; }
        }

        public SocialPlatformType PlatformType
        {
            get { return platformType; }
        }
    }
}
