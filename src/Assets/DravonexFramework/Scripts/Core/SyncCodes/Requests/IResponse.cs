/*
 * A response that reports only success; unlike IRequest, it has no completion or disposal.
 */
namespace Assets.DravonexFramework.Scripts.Core.SyncCodes.Requests
{
    public interface IResponse
    {
        bool IsSuccess { get; }
    }
}
