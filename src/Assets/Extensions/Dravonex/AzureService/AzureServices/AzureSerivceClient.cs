/*
 * Singleton front end for Azure API calls. Init scans the platform configuration's plugins for the
 * first AzureServicePlugin and builds a WWW-based implementation from its app URL, and that
 * implementation starts authenticating as soon as it is constructed. Initialized mirrors the
 * implementation's Authenticated flag, and the scenario items poll it before calling
 * GenerateInvokeApiScenario, which hands the request to the implementation.
 */
namespace Assets.Extensions.Dravonex.AzureService.AzureServices
{
    using Assets.Extensions.Dravonex.AzureService.AzureServices.Implimentations;
    using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
    using Assets.DravonexFramework.Scripts.Core.Singletons;
    using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
    using Assets.Extensions.Dravonex.AzureService.AzureServices.Request;
    using Assets.Extensions.Dravonex.AzureService.AzureServices.Results;
    using System;
    using UnityEngine;
    using global::DravonexFramework;

    public class AzureSerivceClient : Singleton<AzureSerivceClient>, ILogContext
    {
        private IAzureServiceClientImpl impl;

        public bool Initialized 
        { 
            get
            {
                return impl.Authenticated;
            }
        }

        protected override void Init(GameObject root)
        {
            AzureServicePlugin plugin = null;
            // plugin is reassigned on every pass, so after the loop it is non-null only when a
            // match caused the break, and the first match wins.
            foreach (var i in SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.Configuration.Plugins)
            {
                plugin = i as AzureServicePlugin;
                if (plugin != null)
                    break;
            }

            if (plugin == null)
            {
                DebugController.LogError<AzureSerivceClient>("Can't initialize: Platform have not AzureServicePlugin");
                // Returning here leaves impl null.
                return;
            }

            // Constructing the implementation also starts its authentication coroutine on the
            // SceneManager singleton.
            impl = new WWWAzureServiceClientImpl(plugin.Settings.AppUrl);

            if (impl == null)
            {
                DebugController.LogError<AzureSerivceClient>(string.Format("Can't initialize: Have not impl for for this Platform({0})",
                                                              SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.PlatformType));
            }
            else
                DebugController.Log<AzureSerivceClient>("IAzureServiceClientImpl: " + impl.GetType().Name);

        }

        public SyncScenario GenerateInvokeApiScenario(IAzureApiRequest request, Action<AzureApiResult> result)
        {
            DebugController.Log<AzureSerivceClient>("invokeApiStart: " + request);

            // Without an implementation an empty scenario is returned and result is never called.
            if (impl != null)
                return impl.GenerateInvokeApiScenario(request, result);
            else
                return new SyncScenario();
        }
    }
}
