/*
 * One API call: its name, HTTP verb, string parameters, and an auth token that can be set after
 * construction.
 */
using System.Collections.Generic;

namespace Assets.Extensions.Dravonex.AzureService.AzureServices.Request
{
    public interface IAzureApiRequest
    {
        string ApiName { get; }

        HttpMethod HttpMethod { get; }

        Dictionary<string, string> Parameters { get; }

        string AuthToken { get; set; }
    }
}
