/*
 * Builds a SyncScenario for loading one server variable under the given VarServerSettings.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars;
using Assets.Extensions.Dravonex.ArgoVarServer;

namespace Assets.Extensions.Dravonex.DravonexVarServer.Manager.ServerVarLoaders
{
    public interface IServerVarLoader
    {
        SyncScenario GenerateLoadVarScenario(VarServerSettings settings, IServerVar serverVar);
    }
}
