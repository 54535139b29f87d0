/*
 * A disposable sync operation that adds a success flag to its completion check.
 */
namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests
{
    public interface IRequest : ISyncOperation, System.IDisposable
    {
        bool IsSuccess { get; }
    }
}
