/*
 * Fetches one A/B test value option for a variable from the remote API as a single sync-scenario
 * step. Play sends a POST with the variable name, version, upper-cased device country code and
 * device ID. It then hands the parsed ServerVarValueOption and an error flag to the callback given
 * to the constructor. The item reports complete only after that callback has run, or after Stop,
 * so a scenario waiting on it keeps waiting until the response arrives.
 */
using System;
using System.Collections.Generic;

using Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization;
using Assets.PriteLor.Scripts.Core.GeoLocations;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

using Assets.Extensions.Dravonex.AzureService.AzureServices;
using Assets.Extensions.Dravonex.AzureService.AzureServices.Request;
using Assets.Extensions.Dravonex.AzureService.AzureServices.Results;

using DravonexFramework;

namespace Assets.Extensions.Dravonex.ArgoVarServer.Manager.ServerVarLoaders.ABTestVar
{
    public class LoadVarValueOptionScenarioItem : ISyncScenarioItem
    {
        public LoadVarValueOptionScenarioItem(
            string varVersion, string varName,
            Action<ServerVarValueOption, bool> responseCallback)
        {
            this.varVersion = varVersion;
            this.varName = varName;
            this.responseCallback = responseCallback;
            this.complete = false;
        }

        public bool IsComplete()
        {
            return this.complete;
        }

        public void Play()
        {
            // Built before the request so every error log names the same variable, version, geo
            // and device that the request carried.
            string debugInfo = string.Format("varName = {0}, version = {1}, geo = {2}, deviceID = {3}",
                varName, varVersion, GeoLocation.CountryCode.ToUpper(), DeviceHelper.GetDeviceID());

            AzureApiRequest request = new AzureApiRequest()
            {
                ApiName = LoadVarValueOptionScenarioItem.API_NAME,
                HttpMethod = HttpMethod.POST,
                Parameters = new Dictionary<string, string>()
                {
                    { "varName", varName },
                    { "version", varVersion },
                    { "geo", GeoLocation.CountryCode.ToUpper() },
                    { "deviceID", DeviceHelper.GetDeviceID() }
                }
            };

            // The API scenario starts at once and is not returned; this item signals completion
            // through the complete field instead.
            Singleton<AzureSerivceClient>.Instance
                .GenerateInvokeApiScenario(request, delegate (AzureApiResult apiResult)
                {
                    // A non-empty error string and a missing payload are both reported as (null,
                    // true), so callers only need the flag to detect failure.
                    if (!string.IsNullOrEmpty(apiResult.Error))
                    {
                        DebugController.LogError("Error! LoadVarValueOptionScenarioItem(" + debugInfo + ") - request fail: " + apiResult.Error);
                        responseCallback(null, true);
                    }
                    else if (apiResult.Data == null)
                    {
                        DebugController.LogError("Error! LoadVarValueOptionScenarioItem(" + debugInfo + ") - null response");
                        responseCallback(null, true);
                    }
                    else
                    {
                        ServerVarValueOption resultObj = null;

                        // A payload that fails to convert is logged and leaves resultObj null, so
                        // the exception does not escape the callback.
                        try
                        {
                            resultObj = new ServerVarValueOption(apiResult.Data);
                        }
                        catch (Exception e)
                        {
                            DebugController.LogError("Error! LoadVarValueOptionScenarioItem(" + debugInfo + ") - serialization fail: " + e.Message);
                        }

                        // The flag is true exactly when no option was built, for example after a
                        // conversion exception.
                        responseCallback(resultObj, (null == resultObj));
                    }

                    // Set after the callback in every branch, so anything polling IsComplete
                    // already sees what the callback did.
                    this.complete = true;
                })
                .Play();
        }

        /// <summary>
        /// Only marks the item complete; the request already started is not cancelled here, so its
        /// callback can still run later.
        /// </summary>
        public void Stop()
        {
            this.complete = true;
        }

        public void Pause() { }

        private string varVersion;
        private string varName;
        private Action<ServerVarValueOption, bool> responseCallback;
        private bool complete;

        public static readonly string API_NAME = "Device/GetValueOptionHttps";
    }
}
