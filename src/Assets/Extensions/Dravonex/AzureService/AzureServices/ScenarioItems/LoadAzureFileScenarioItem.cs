/*
 * Scenario item that fetches the text of a stored value from the Azure API's Value/GetValue by
 * catalog and value name. Play starts a lazy coroutine that waits until AzureSerivceClient is
 * Initialized, then invokes the API and waits for that scenario to finish. The inner callback's
 * text and error flag are passed straight to loadCallback, after which the item counts as
 * complete; Stop also marks it complete.
 */
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.Extensions.Dravonex.AzureService.AzureServices.Request;
using Assets.Extensions.Dravonex.AzureService.AzureServices.Results;
using System;
using System.Collections;
using System.Collections.Generic;
using DravonexFramework;

namespace Assets.Extensions.Dravonex.AzureService.AzureServices.ScenarioItems
{
    public class LoadAzureFileScenarioItem : ISyncScenarioItem, ISyncOperation, ILogContext
    {
        string catalogName;
        string valueName;
        Action<string, bool> loadCallback;

        /// <summary>
        /// Read by IsComplete. Stop sets only this flag, so the coroutine started by Play keeps
        /// running and loadCallback can still fire later.
        /// </summary>
        bool complete;

        public LoadAzureFileScenarioItem(string catalogName, string valueName, Action<string, bool> loadCallback)
        {
            this.catalogName = catalogName;
            this.valueName = valueName;
            this.loadCallback = loadCallback;
            complete = false;
        }

        public bool IsComplete()
        {
            return complete;
        }

        public void Play()
        {
            new LazyCoroutineScenarioItem(() => loadValue((fileText, error) =>
            {
                loadCallback(fileText, error);
                complete = true;
            }), true).Play();
        }

        public void Stop()
        {
            complete = true;
        }

        /// <summary>
        /// Has an empty body; the coroutine is not paused.
        /// </summary>
        public void Pause()
        {

        }

        IEnumerator loadValue(Action<string, bool> callback)
        {
            var request = new AzureApiRequest
            {
                ApiName = "Value/GetValue",
                HttpMethod = HttpMethod.GET,
                Parameters = new Dictionary<string, string>()
                {
                    ["catalogName"] = this.catalogName,
                    ["valueName"] = this.valueName,
                },
            };

            // Checks once per frame until authentication has succeeded; because auth retries
            // without limit, this may never end.
            while (!Singleton<AzureSerivceClient>.Instance.Initialized)
            {
                yield return null;
            }

            // PlayAndReturnSelf starts the API scenario and WaitOperations holds this coroutine
            // until it completes.
            yield return Singleton<SyncCode>.Instance.WaitOperations(Singleton<AzureSerivceClient>.Instance.GenerateInvokeApiScenario(request, (AzureApiResult apiResult) =>
            {
                if (!string.IsNullOrEmpty(apiResult.Error))
                {
                    DebugController.LogWarning(string.Format("Error! LoadAzureFileScenarioItem.loadValue(catalogName = {0}, valueName = {1}) - request problem: {2}",
                                                        catalogName,
                                                        valueName,
                                                        apiResult.Error));
                    // Request error: the text is null and the error flag true.
                    callback(null, true);
                    return;
                }
                // No error: RawResult is passed as is, which is null when the response body was
                // empty, still with error false.
                callback(apiResult.RawResult, false);
            }).PlayAndReturnSelf());
        }
    }
}
