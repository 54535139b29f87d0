/*
 * Completion callback for an API invoke; its result also carries a callback ID string.
 */
using Assets.Extensions.Dravonex.AzureService.AzureServices.Results;

namespace Assets.Extensions.Dravonex.AzureService.AzureServices.Implimentations
{
    public delegate void InvokeApiCompleteEventHandler(IInternalAzureApiResult result);
}
