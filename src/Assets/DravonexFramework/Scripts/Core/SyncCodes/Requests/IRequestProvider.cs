namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests
{
    /// <summary>
    /// Marks a service that RequestManager picks for a request context and asks for requests.
    /// </summary>
    public interface IRequestProvider
    {
    }
}
