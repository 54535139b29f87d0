/*
 * Static registry that maps config names to ConfigInfo entries and format keys to IConfigStorage
 * implementations. Save, load and remove requests look up the entry by name and hand it to the
 * storage named by its Format, which does the actual reading and writing. Both tables are
 * process-wide. System configs are treated as read-only: saving or removing one does nothing.
 */
using System.Collections.Generic;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Configuration;

namespace Assets.PriteLor.Scripts.Core.Configuration
{
    public static class ConfigManager
    {
        private static readonly Dictionary<string, ConfigInfo> configInfos = new Dictionary<string, ConfigInfo>();
        private static readonly Dictionary<string, IConfigStorage> configStorages = new Dictionary<string, IConfigStorage>();

        /// <summary>
        /// The first registration for a name wins; a later call with the same name is ignored
        /// without any message.
        /// </summary>
        public static void RegisterStorage(string name, IConfigStorage storage)
        {
            if (!configStorages.ContainsKey(name))
                configStorages.Add(name, storage);
        }

        public static void RegisterConfigInfos(Dictionary<string, ConfigInfo> configInfos)
        {
            foreach (var configInfo in configInfos)
                RegisterConfigInfo(configInfo.Key, configInfo.Value);
        }

        /// <summary>
        /// Unlike storages, a config entry whose name already exists is replaced.
        /// </summary>
        public static void RegisterConfigInfo(string configType, ConfigInfo configInfo)
        {
            configInfos[configType] = configInfo;
        }

        public static void SaveConfig(string configType, object newConfig)
        {
            ConfigInfo configInfo;
            if (!configInfos.TryGetValue(configType, out configInfo))
            {
                global::DravonexFramework.DebugController.LogWarning("There is no config path for " + configType);
                return;
            }

            Save(configInfo, newConfig);
        }

        /// <summary>
        /// Does nothing for a system config, or when no storage is registered for the format.
        /// Neither case logs a warning.
        /// </summary>
        public static void Save(ConfigInfo configInfo, object newConfig)
        {
            if (configInfo.IsSystem)
                return;

            if (configStorages.ContainsKey(configInfo.Format))
                configStorages[configInfo.Format].SaveConfig(configInfo, newConfig);
        }

        /// <summary>
        /// Returns null both when loading fails and when the loaded object isn't a T.
        /// </summary>
        public static T LoadConfig<T>(string configType) where T : class
        {
            return LoadConfig(configType) as T;
        }

        public static object LoadConfig(string configType)
        {
            ConfigInfo configInfo;
            if (!configInfos.TryGetValue(configType, out configInfo))
            {
                global::DravonexFramework.DebugController.LogWarning("There is no config path for " + configType);
                return null;
            }

            global::DravonexFramework.DebugController.LogWarning("Loading " + configType + " config file");
            return Load(configInfo);
        }

        /// <summary>
        /// A file-based storage is asked to load a user config only when its file exists at
        /// GetFullPath. System configs and non-file storages are always passed through. Returns
        /// null when there is no storage for the format or no file.
        /// </summary>
        public static object Load(ConfigInfo configInfo)
        {
            if (configStorages.ContainsKey(configInfo.Format))
            {
                var storage = configStorages[configInfo.Format];

                if (!storage.IsFileStorage || configInfo.IsSystem || isFileExists(configInfo.GetFullPath()))
                    return storage.LoadConfig(configInfo);
            }
            else
                global::DravonexFramework.DebugController.LogWarning(">>>>>>>>>>>>>>>>>>>>>>>>>No ConfigStorage for " + configInfo.Path + "!");

            return null;
        }

        /// <summary>
        /// Only the file at GetFullPath is deleted; the storage registered for Format is not
        /// consulted.
        /// </summary>
        public static void Remove(ConfigInfo configInfo)
        {
            if (configInfo.IsSystem)
                return;

            var fileInfo = new FileInfo(configInfo.GetFullPath());
            if (fileInfo.Exists)
                fileInfo.Delete();
        }

        private static bool isFileExists(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            return fileInfo.Exists;
        }
    }
}
