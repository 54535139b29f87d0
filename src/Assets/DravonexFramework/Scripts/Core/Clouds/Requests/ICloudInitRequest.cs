using Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests;

namespace Assets.DravonexFramework.Scripts.Core.Clouds.Requests
{
    /// <summary>
    /// Prepares the provider; it comes before any read or write.
    /// </summary>
    public interface ICloudInitRequest : IRequest
    {
    }
}
