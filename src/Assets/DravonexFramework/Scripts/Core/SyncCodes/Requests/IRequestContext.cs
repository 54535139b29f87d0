namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests
{
    /// <summary>
    /// Marks what a RequestManager is given to pick the provider of a request.
    /// </summary>
    public interface IRequestContext
    {
    }
}
