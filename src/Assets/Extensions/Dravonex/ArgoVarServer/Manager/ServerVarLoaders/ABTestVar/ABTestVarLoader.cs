using System;

using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;

using Assets.Extensions.Dravonex.DravonexVarServer.Manager.ServerVarLoaders;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars;

namespace Assets.Extensions.Dravonex.ArgoVarServer.Manager.ServerVarLoaders.ABTestVar
{
    /// <summary>
    /// Loads a var under A/B test: the server picks the value option for this device, build
    /// version and country, and the option's geo and name are kept with the value.
    /// </summary>
    public class ABTestVarLoader : IServerVarLoader
    {
        public ABTestVarLoader() { }

        public SyncScenario GenerateLoadVarScenario(VarServerSettings settings, IServerVar serverVar)
        {
            string varVersion = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.BundleVersion;

            return new SyncScenario(new LoadVarValueOptionScenarioItem(varVersion, serverVar.Name, (valueOption, error) =>
            {
                // On an error the previous value stays untouched, so the next run retries.
                if (!error)
                {
                    serverVar.ApplyLoadedValue(valueOption.VarValue, valueOption.VarValueGeo, valueOption.VarValueName, DateTime.UtcNow);
                }
            }));
        }
    }
}
