/*
 * Lists the server vars this game loads, their names, and the root catalog name used to fetch
 * them. Both lists are rebuilt on every read, and the names are given in the same order as the
 * vars, pairing GameConfig, LevelsConfig and monetization. The catalog name ignores the platform
 * argument.
 */
using System;
using System.Collections.Generic;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars;
using Assets.Scripts.Common.Datas.ServerVars;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.Common.Models.ServerVarSingletones.LevelsConfigs;
using Assets.Scripts.Common.Models.ServerVarSingletones;

namespace Assets.Extensions.Dravonex.ArgoVarServer.Settings
{
    public class CreepVarServerSettings : VarServerSettings
    {
        public override ICollection<IServerVar> ServerVars
        {
            get
            {
                // Each read builds a new list from the singletons' current ServerVar objects, so
                // callers never share one collection.
                return new List<IServerVar>
                {
                    ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.ServerVar,
                    ServerVarSingleton<LevelsConfigSingleton, LevelsConfig>.Instance.ServerVar,
                    ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance.ServerVar
                };
            }
        }

        public override ICollection<String> ServerVarNames
        {
            get
            {
                return new List<string>
                {
                    "GameConfig",
                    "LevelsConfig",
                    "MonetizationVar"
                };
            }
        }

        /// <summary>
        /// platformType is never consulted, so every platform gets the same name built from the
        /// "android" segment.
        /// </summary>
        public override string GetRootCatalogName(Assets.DravonexFramework.Scripts.Core.PlatformConfigurations.PlatformType platformType)
        {
            return this.formatCatalogName("pixel-creeps", "android");
        }
        
    }
}
