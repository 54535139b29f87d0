/*
 * Scenario item that asks the Azure API's Value/GetModificationDate for a catalog and value name
 * and reports the date through a nullable callback. Play starts a lazy coroutine that waits until
 * AzureSerivceClient is Initialized, then invokes the API and waits for that scenario to finish.
 * The inner callback receives a date and an error flag; every failure path passes DateTime.UtcNow
 * with true, which Play turns into null before calling loadCallback. The item is complete once
 * loadCallback has run or Stop was called.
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
using System.Globalization;
using DravonexFramework;

namespace Assets.Extensions.Dravonex.AzureService.AzureServices.ScenarioItems
{
    public class AzureFileModifiedScenarioItem : ISyncScenarioItem, ISyncOperation, ILogContext
    {
        string catalogName;
        string valueName;
        Action<DateTime?> loadCallback;

        /// <summary>
        /// Read by IsComplete. Stop only sets this flag; the coroutine started by Play is not kept,
        /// so it keeps running and loadCallback may still fire afterwards.
        /// </summary>
        bool complete;

        public AzureFileModifiedScenarioItem(string catalogName, string valueName, Action<DateTime?> loadCallback)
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
            new LazyCoroutineScenarioItem(() => loadModifiedDate((modifiedDate, error) =>
            {
                // The placeholder date sent with an error flag is replaced by null, so callers see
                // null for any failure.
                loadCallback(error ? (DateTime?)null : modifiedDate);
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

        IEnumerator loadModifiedDate(Action<DateTime, bool> callback)
        {
            var request = new AzureApiRequest
            {
                ApiName = "Value/GetModificationDate",
                HttpMethod = HttpMethod.GET,
                Parameters = new Dictionary<string, string>()
                {
                    ["catalogName"] = this.catalogName,
                    ["valueName"] = this.valueName,
                },
            };

            // Checks once per frame until authentication has succeeded; as auth retries without
            // limit, this can wait indefinitely.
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
                    DebugController.LogWarning(string.Format("Error! AzureFileModifiedDateScenarioItem(catalogName={0}, valueName={1}) - error : {2}",
                                                        this.catalogName,
                                                        this.valueName,
                                                        apiResult.Error));
                    // Request error: UtcNow is only a placeholder, since the true flag makes Play
                    // pass null.
                    callback(DateTime.UtcNow, true);
                    return;
                }
                // A missing key, a value that is not a string (the as-cast yields null) or an
                // empty string all count as an empty response.
                if (apiResult.Data == null ||
                    !apiResult.Data.ContainsKey("ModificationDate") ||
                    string.IsNullOrEmpty(apiResult.Data["ModificationDate"] as string))
                {
                    DebugController.LogError(string.Format("Error! AzureFileModifiedDateScenarioItem(catalogName={0}, valueName={1}) - Empty responce",
                                                    this.catalogName,
                                                    this.valueName));
                    callback(DateTime.UtcNow, true);
                    return;
                }
                DateTime? modifiedDate = null;
                try
                {
                    // tryParseDate returns null for text it cannot parse; the catch handles
                    // exceptions thrown while parsing or logging.
                    modifiedDate = tryParseDate((string)apiResult.Data["ModificationDate"]);
                    DebugController.Log(">>>>>>>>>>>>>ModificationDate = " + modifiedDate);
                }
                catch (Exception ex)
                {
                    DebugController.LogError(string.Format("Error! AzureFileModifiedDateScenarioItem(catalogName={0}, valueName={1}) - modified date string deserialization problem: {2}",
                                                    this.catalogName,
                                                    this.valueName,
                                                    ex.Message));
                }
                // A null result from parsing goes down the same error path as the cases above.
                if (modifiedDate.HasValue)
                    callback(modifiedDate.Value, false);
                else
                    callback(DateTime.UtcNow, true);
            }).PlayAndReturnSelf()
            );
        }

        DateTime? tryParseDate(string dateString)
        {
            DateTime result;
            // Parsed with invariant culture; AssumeUniversal treats text without a zone as UTC,
            // and with no AdjustToUniversal the result is given in local time.
            return DateTime.TryParse(dateString,
                          CultureInfo.InvariantCulture,
                          DateTimeStyles.AssumeUniversal, out result) ? (DateTime?)result : null;
        }
    }
}
