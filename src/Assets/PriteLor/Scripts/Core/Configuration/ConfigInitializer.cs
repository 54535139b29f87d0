/*
 * Registers storages under string format keys, plus a default table of config entries, with
 * ConfigManager. Until Init runs, ConfigManager finds none of these storages or entries.
 * Subclasses can override ConfigPaths or Init to add more.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using System.Collections.Generic;

using Assets.PriteLor.Scripts.Core.Configuration.Storage;

namespace Assets.PriteLor.Scripts.Core.Configuration
{
    public class ConfigInitializer
    {
        /// <summary>
        /// ConfigManager matches ConfigInfo.Format against these constants to pick a storage.
        /// XmlFormat is ConfigInfo's default format.
        /// </summary>
        public const string JsonNetPlayerPrefs = "jsonNetPlayerPrefs";
        public const string JSONFormat = "json";
        public const string JSONPlayerPrefs = "jsonPlayerPrefs";
        public const string XmlFormat = "xml";
        public const string XmlPlayerPrefs = "xmlPlayerPrefs";
        public const string VersionedBinaryFormat = "versionedBinary";
        public const string VersionedBinaryPlayerPrefs = "versionedBinaryPlayerPrefs";

        /// <summary>
        /// Returns a new dictionary on every read. Both default entries are system configs, so
        /// ConfigManager.Save ignores them.
        /// </summary>
        protected virtual Dictionary<string, ConfigInfo> ConfigPaths
        {
            get
            {
                return new Dictionary<string, ConfigInfo>
                {
                    {"ArgoAtlases", new ConfigInfo{IsSystem = true, Path = "Configs/ArgoAtlases.xml", ObjectType = typeof(XmlSerializableDictionary<string, AtlasManager.ArgoAtlasInfo>)}},
                    {"CurveModelPaths", new ConfigInfo{IsSystem = true, Path = "Configs/CurvePaths.xml", ObjectType = typeof(XmlSerializableDictionary<string, string>)}}
                };
            }
        }
        /// <summary>
        /// RegisterStorage keeps the first storage given for a name. A subclass that wants its own
        /// storage for one of these keys must therefore register it before calling base.Init.
        /// Config entries, by contrast, overwrite any earlier entry with the same key.
        /// </summary>
        public virtual void Init()
        {
            ConfigManager.RegisterStorage(XmlFormat, new XmlConfigStorage());
            ConfigManager.RegisterStorage(VersionedBinaryFormat, new VersionedBinaryConfigStorage());
            ConfigManager.RegisterStorage(VersionedBinaryPlayerPrefs, new VersionedBinaryPlayerPrefsConfigStorage());
            ConfigManager.RegisterStorage(XmlPlayerPrefs, new XmlPlayerPrefsConfigStorage());
            ConfigManager.RegisterStorage(JSONFormat, new JSONConfigStorage());
            ConfigManager.RegisterStorage(JSONPlayerPrefs, new JSONPrefsConfigStorage());
            ConfigManager.RegisterStorage(JsonNetPlayerPrefs, new JsonNetPrefsConfigStorage());
            ConfigManager.RegisterConfigInfos(ConfigPaths);
        }
    }
}
