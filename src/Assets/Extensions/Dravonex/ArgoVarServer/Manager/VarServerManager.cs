/*
 * Singleton base for the server-variable manager, which refreshes every configured variable from
 * the remote service. Init reads plugin settings and starts LoadVars; later refreshes happen on
 * app resume unless the cooldown is active. Each run waits for geolocation, then fetches and
 * parses the server config. It builds one loader per variable, A/B test or file, waits for all of
 * them, and records the load time in the device cache. Only one run is active at a time, because
 * LoadVars ignores calls while the previous scenario is incomplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Assets.PriteLor.Scripts.Core.GeoLocations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;

using Assets.Extensions.Dravonex.AzureService.AzureServices.ScenarioItems;

using DravonexFramework;
using Assets.Extensions.Dravonex.DravonexVarServer.Manager.ServerVarLoaders;
using Assets.PriteLor.Scripts.Core.Configuration;

namespace Assets.Extensions.Dravonex.ArgoVarServer.Manager
{
    public abstract class VarServerManager<T> : Singleton<T>
        where T : VarServerManager<T>
    {
        /// <summary>
        /// Always false in debug builds. Otherwise it is true when the stored last-load time lies
        /// in the future or less than settings.Cooldown ago. With a one-hour cooldown and a load 30
        /// minutes ago it is true, while the reset value DateTime.MinValue makes it false.
        /// </summary>
        public virtual bool IsCooldown
        {
            get
            {
                return !Debug.isDebugBuild
                    && (DateTime.UtcNow <= DeviceConfigSingleton<ServerVars.ServerVarCacheSingletone>.Instance.VarsLastLoading
                        || (DateTime.UtcNow - DeviceConfigSingleton<ServerVars.ServerVarCacheSingletone>.Instance.VarsLastLoading) < this.settings.Cooldown);
            }
        }

        protected VarServerManager() { }

        /// <summary>
        /// Settings must be assigned before LoadVars, because the load coroutine reads them.
        /// </summary>
        protected override void Init(GameObject root)
        {
            this.settings = Assets.DravonexFramework.Scripts.Core
                .Singletons
                .SettingsSingleton<Assets.DravonexFramework.Scripts.Core.PlatformConfigurations.PlatformSettings, Assets.DravonexFramework.Scripts.Core.PlatformConfigurations.PlatformSettings.PathSettings>
                .Instance
                .Configuration.GetPlugin<VarServerPlugin>().Settings;

            DebugController.Log("VarServerManager.Init() -> LoadVars();");
            this.LoadVars();
        }

        /// <summary>
        /// Refreshes when the app resumes (state is false), subject to the cooldown.
        /// </summary>
        private void OnApplicationPause(bool state)
        {
            if (!state && !this.IsCooldown)
            {
                this.LoadVars();
            }
        }

        /// <summary>
        /// Hook for subclasses: receives true after a full load and false when the config was
        /// missing, unparsable or disabled.
        /// </summary>
        protected virtual void onAllVarsLoaded(bool result) { }

        public void LoadVars()
        {
            // A call made while a run is still in progress is ignored rather than queued.
            if (this.loadVarsScenario == null || this.loadVarsScenario.IsComplete())
            {
                DebugController.Log("VarServerManager.LoadVars();");
                this.loadVarsScenario = new SyncScenario(new LazyCoroutineScenarioItem(() => loadVars(this.settings, this.onAllVarsLoaded), true));
                this.loadVarsScenario.Play();
            }
        }

        protected IEnumerator loadVars(VarServerSettings settings, Action<bool> loadVarsCallback)
        {
            DebugController.Log("VarServerManager.LoadVars() -> GeoLocation.Initialize()");
            // Geolocation must be ready first, because A/B test selection and the option requests
            // use the country code.
            yield return GeoLocation.Initialize();

            DebugController.Log("VarServerManager.LoadVars() -> loadVarServerConfig()");
            VarsServerConfig serverConfig = null;

            // The callback assigns serverConfig before the coroutine ends, so after this yield it
            // holds the config or stays null on failure.
            yield return Singleton<SyncCode>.Instance.StartCoroutine(
                this.loadVarServerConfig(settings, serverConfigC =>
                {
                    serverConfig = serverConfigC;
                    DebugController.Log(">>>>>>>>>>>>End of loadVarServerConfig -> callback");
                }));

            DebugController.Log(">>>>>>>>>>>>End of loadVarServerConfig -> after yield return");

            // A disabled config is treated like a failed load: no variable is fetched and the
            // last-load time is not updated.
            if (serverConfig != null && serverConfig.IsServerEnable())
            {
                SyncScenario loadScenario = this.generateLoadScenario(settings, serverConfig);
                loadScenario.Play();

                yield return SyncCode.Instance.WaitOperations(loadScenario);

                // Recorded only after every loader finishes. The manager does not inspect
                // per-variable results, so the callback receives true even when some loads failed.
                DeviceConfigSingleton<ServerVars.ServerVarCacheSingletone>.Instance.VarsLastLoading = DateTime.UtcNow;

                loadVarsCallback(true);
            }
            else
            {
                DebugController.Log("VarServerManager.loadVars() -> config == null is " + (null == serverConfig));
                loadVarsCallback(false);
            }
        }

        private SyncScenario generateLoadScenario(VarServerSettings settings, VarsServerConfig serverConfig)
        {
            List<ISyncScenarioItem> loadScenarioItems = new List<ISyncScenarioItem>();

            foreach (DravonexVarServer.ServerVars.IServerVar serverVar in settings.ServerVars)
            {
                Assets.Extensions.Dravonex.DravonexVarServer.Manager.ServerVarLoaders.IServerVarLoader varLoader = null;
                // A variable in the config's test list with a matching geo gets the A/B test
                // loader; every other variable is loaded from a file.
                if (serverConfig.IsAbTestVar(serverVar.Name))
                {
                    varLoader = new Assets.Extensions.Dravonex.ArgoVarServer.Manager.ServerVarLoaders.ABTestVar.ABTestVarLoader();
                }
                else
                {
                    varLoader = new Assets.Extensions.Dravonex.ArgoVarServer.Manager.ServerVarLoaders.FileVar.FileVarLoader();
                }
                loadScenarioItems.Add(varLoader.GenerateLoadVarScenario(settings, serverVar));
            }

            // Wrapping all items in one CompositeItem lets loadVars wait on a single scenario for
            // every variable.
            return new SyncScenario(new CompositeItem(loadScenarioItems));
        }

        private IEnumerator loadVarServerConfig(VarServerSettings settings, Action<VarsServerConfig> loadCallback)
        {
            DebugController.Log("loadVarServerConfig(" + settings.RootCatalogName + ", " + settings.ConfigName + ")");
            VarsServerConfig serverConfig = null;

            Assets.Extensions.Dravonex.AzureService.AzureServices.Request.AzureApiRequest request = new Assets.Extensions.Dravonex.AzureService.AzureServices.Request.AzureApiRequest()
            {
                ApiName = "Value/GetValue",
                HttpMethod = Assets.Extensions.Dravonex.AzureService.AzureServices.HttpMethod.GET,
                Parameters = new Dictionary<string, string>()
                {
                    { "catalogName", settings.RootCatalogName},
                    { "valueName", settings.ConfigName},
                }
            };
            // Polls once per coroutine step until the service client reports it is initialized;
            // there is no limit, so this can wait indefinitely.
            while (!Assets.Extensions.Dravonex.AzureService.AzureServices.AzureSerivceClient.Instance.Initialized)
            {
                yield return null;
            }

            // An API error and a parse exception both end with loadCallback(null); the callback
            // runs once per response.
            yield return SyncCode.Instance.WaitOperations(
                Assets.Extensions.Dravonex.AzureService.AzureServices.AzureSerivceClient.Instance.
                GenerateInvokeApiScenario(request, delegate (Assets.Extensions.Dravonex.AzureService.AzureServices.Results.AzureApiResult result)
                {
                    if (string.IsNullOrEmpty(result.Error))
                    {
                        try
                        {
                            serverConfig = VarsServerConfig.Deserialize(result.RawResult);
                        }
                        catch (Exception e)
                        {
                            DebugController.LogError("Error! VarServerManager.loadVarServerConfig() - deserialize problem: text = " + result.RawResult + ", exeption = " + e.Message);
                        }
                    }
                    else
                    {
                        DebugController.LogError("Error! VarServerManager.loadVarServerConfig() = " + result.Error);
                    }

                    loadCallback(serverConfig);
                }).PlayAndReturnSelf());
        }

        protected VarServerSettings settings;
        private SyncScenario loadVarsScenario;
    }
}
