/*
 * Generic callback taking one result whose type is constrained to IAzureApiResult.
 */
using Assets.Extensions.Dravonex.AzureService.AzureServices.Results;

namespace Assets.Extensions.Dravonex.AzureService.AzureServices
{
    public delegate void AzureApiCallback<TResult>(TResult result) where TResult : IAzureApiResult;
}
