/*
 * Extends an API result with a callback ID string.
 */
namespace Assets.Extensions.Dravonex.AzureService.AzureServices.Results
{
    public interface IInternalAzureApiResult : IAzureApiResult
    {
        string CallbackId { get; }
    }
}
