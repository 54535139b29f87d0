using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.Clouds.Requests
{
    /// <summary>
    /// Stores one data object under the key it carries.
    /// </summary>
    public interface ICloudSetDataRequest : IRequest
    {
    }
}
