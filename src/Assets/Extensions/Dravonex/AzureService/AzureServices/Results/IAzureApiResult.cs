/*
 * API call outcome: an error string, a data object, and the raw result text.
 */
namespace Assets.Extensions.Dravonex.AzureService.AzureServices.Results
{
    public interface IAzureApiResult
    {
        string Error { get; }

        object Data { get; }
        
        string RawResult { get; }
    }
}
