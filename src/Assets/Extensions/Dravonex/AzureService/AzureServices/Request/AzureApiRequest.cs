/*
 * Plain request data for the Azure client: API path, HTTP method, query parameters and auth token,
 * the last of which send overwrites with the client's current token.
 */
namespace Assets.Extensions.Dravonex.AzureService.AzureServices.Request
{
    using Assets.DravonexFramework.Scripts.Core;
    using System.Collections.Generic;

    public class AzureApiRequest : IAzureApiRequest
    {
        public string ApiName { get; set; }

        public HttpMethod HttpMethod { get; set; }

        public Dictionary<string, string> Parameters { get; set; }

        public string AuthToken { get; set; }

        public override string ToString()
        {
            // A non-empty token is shown as "***"; a null or empty one is printed as is, and
            // Parameters are shown as MiniJSON output.
            return string.Format("[AzureApiRequest: ApiName={0}, HttpMethod={1}, Parameters={2}, AuthToken={3}]", ApiName, HttpMethod, MiniJSON.Serialize(Parameters), string.IsNullOrEmpty(AuthToken) ? AuthToken : "***");
        }
    }
}
