/*
 * Holds one API response as raw text, error text and the text parsed by MiniJSON into a
 * dictionary.
 */
namespace Assets.Extensions.Dravonex.AzureService.AzureServices.Results
{
    using Assets.DravonexFramework.Scripts.Core;
    using System.Collections.Generic;
    using UnityEngine.Networking;

    public class AzureApiResult
    {
        public AzureApiResult(string result, string error)
        {
            // A null or empty result leaves RawResult and Data null; Data is also null when the
            // JSON top level is not an object.
            if (!string.IsNullOrEmpty(result))
            {
                RawResult = result;
                Data = MiniJSON.Deserialize(result) as Dictionary<string, object>;
            }
            Error = error;
        }

        public string RawResult { get; protected set; }

        public string Error { get; protected set; }

        public Dictionary<string, object> Data { get; protected set; }

        public override string ToString()
        {
            return string.Format("[AzureApiResult: Error={0}, Data={1}]", Error, Data);
        }
    }
}
