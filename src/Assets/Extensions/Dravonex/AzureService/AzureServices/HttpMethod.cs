/*
 * HTTP verb of an Azure API request: GET is 0, then POST, PUT, DELETE.
 */
namespace Assets.Extensions.Dravonex.AzureService.AzureServices
{
    public enum HttpMethod
    {
        GET = 0,
        POST = 1,
        PUT = 2,
        DELETE = 3
    }
}
