/*
 * Carries only whether a cloud request succeeded, fixed when the response is built.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.PriteLor.Scripts.Core.Clouds.Responses
{
    public class CloudResponse : IResponse
    {
        private readonly bool isSuccess;

        public CloudResponse(bool isSuccess)
        {
            this.isSuccess = isSuccess;
        }

        public bool IsSuccess
        {
            get { return isSuccess; }
        }
    }
}
