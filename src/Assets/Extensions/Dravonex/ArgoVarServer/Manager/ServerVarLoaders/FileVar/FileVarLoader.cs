/*
 * Loads a plain, non-A/B-test server variable from a file in the remote storage catalog.
 * GenerateLoadVarScenario wraps a lazy coroutine that first asks for the file's modification date.
 * It skips the download when the variable already holds an up-to-date static value. Otherwise it
 * downloads the text and applies it as the static value for all geos.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;

using Assets.Extensions.Dravonex.AzureService.AzureServices.ScenarioItems;
using Assets.Extensions.Dravonex.ArgoVarServer.Manager;
using Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.Extensions.Dravonex.DravonexVarServer.Manager.ServerVarLoaders;

namespace Assets.Extensions.Dravonex.ArgoVarServer.Manager.ServerVarLoaders.FileVar
{
    public class FileVarLoader : IServerVarLoader
    {
        public FileVarLoader() { }

        public SyncScenario GenerateLoadVarScenario(VarServerSettings settings, DravonexVarServer.ServerVars.IServerVar serverVar)
        {
            // The coroutine is created only when the scenario item runs, so settings and serverVar
            // are read at that moment.
            return new SyncScenario(new LazyCoroutineScenarioItem(() => loadVar(settings, serverVar), true));
        }

        private IEnumerator loadVar(VarServerSettings settings, DravonexVarServer.ServerVars.IServerVar serverVar)
        {
            DateTime? modifiedDate = null;

            yield return SyncCode.Instance.WaitOperations(
                new AzureFileModifiedScenarioItem(settings.RootCatalogName, serverVar.Name, date => modifiedDate = date).PlayAndReturnSelf());

            // Skips only when both dates are known, the local copy is at least as new, and the
            // current value is the static one. A value that came from an A/B test option is always
            // replaced: remote 10:00, local 10:00 and ValueName "ST" skips, but the same dates
            // with an option name reload.
            if (modifiedDate != null
                && serverVar.LastModified != null
                && serverVar.LastModified >= modifiedDate
                && Manager.VarsServerConfig.STATIC_VALUE_NAME.Equals(serverVar.ValueName))
            {
                yield break;
            }

            // Starts as failed so a load callback that never runs leaves the variable untouched.
            string serializedValue = null;
            bool loadError = true;

            yield return SyncCode.Instance.WaitOperations(new LoadAzureFileScenarioItem(settings.RootCatalogName, serverVar.Name, (fileText, error) =>
            {
                serializedValue = fileText;
                loadError = error;
            }).PlayAndReturnSelf());

            if (!loadError)
            {
                // With no remote date known, the current UTC time is stored as the variable's
                // LastModified.
                serverVar.ApplyLoadedValue(
                    serializedValue,
                    Manager.VarsServerConfig.COMMON_VALUE_GEO,
                    Manager.VarsServerConfig.STATIC_VALUE_NAME,
                    modifiedDate == null ? DateTime.UtcNow : modifiedDate.Value);
            }
        }
    }
}
