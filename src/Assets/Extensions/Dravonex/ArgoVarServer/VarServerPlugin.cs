/*
 * Plugin registration for a server-variable feature: VarServerPlugin reports a fixed Identifier
 * and holds a VarServerSettings object. Subclasses of VarServerSettings supply the variables,
 * their names and a root catalog name for each platform, while RootCatalogName picks the current
 * platform from the platform settings singleton. formatCatalogName builds a catalog name from the
 * project, the platform alias and the bundle version.
 */
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Plugins;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars;
using System;
using System.Collections.Generic;

namespace Assets.Extensions.Dravonex.ArgoVarServer
{
    public class VarServerPlugin : IPlugin
    {
        public const string IDENTIFIER = "ARGO_VAR_SERVER_PLUGIN_ARGO_PLUGIN";

        public VarServerPlugin(VarServerSettings settings)
        {
            this.Settings = settings;
        }

        public string Identifier
        {
            get { return IDENTIFIER; }
        }

        public VarServerSettings Settings { get; protected set; }
    }

    public abstract class VarServerSettings
    {
        public abstract ICollection<IServerVar> ServerVars { get; }
        public abstract ICollection<string> ServerVarNames { get; }

        public string RootCatalogName
        {
            get { return GetRootCatalogName(SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.PlatformType); }
        }

        /// <summary>
        /// Called by RootCatalogName with the platform type read from the platform settings
        /// singleton.
        /// </summary>
        public abstract string GetRootCatalogName(PlatformType platformType);

        public virtual string ConfigName
        {
            get { return "isenable"; }
        }

        public virtual TimeSpan Cooldown
        {
            // Default of five minutes (hours, minutes, seconds), which subclasses may override.
            get { return new TimeSpan(0, 5, 0); }
        }

        protected string formatCatalogName(string projectName, string platformAlias)
        {
            // Dots become dashes, so project "game", alias "ios" and bundle version "1.2.3" give
            // "game-ios-vars-1-2-3".
            string bundleVersion = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.BundleVersion.Replace('.', '-');
            return string.Format("{0}-{1}-vars-{2}", projectName, platformAlias, bundleVersion);
        }
    }
}
