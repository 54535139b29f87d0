/*
 * Client side of the Azure service. It holds a settable Authenticated flag and builds a
 * SyncScenario that invokes one IAzureApiRequest. That scenario hands an AzureApiResult to the
 * given callback.
 */
using System;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.Extensions.Dravonex.AzureService.AzureServices.Request;
using Assets.Extensions.Dravonex.AzureService.AzureServices.Results;

namespace Assets.Extensions.Dravonex.AzureService.AzureServices.Implimentations
{
    public interface IAzureServiceClientImpl
    {
        bool Authenticated { get; set; }
        
        SyncScenario GenerateInvokeApiScenario(IAzureApiRequest request, Action<AzureApiResult> callback);
    }
}
