/*
 * Device-stored cache of loaded server-variable values keyed by variable name. It also stores the
 * time of the last complete load, which the manager uses for its cooldown. Each entry keeps the
 * serialized text, geo, value name, modification date and the app bundle version at save time.
 * Saving and loading both deserialize through the caller's format and refuse entries that fail.
 * Loading also discards entries saved by an older app version, so after an update variables start
 * from their defaults until reloaded.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using DravonexFramework;

namespace Assets.Extensions.Dravonex.ArgoVarServer.ServerVars
{
    public class ServerVarCacheSingletone : DeviceConfigSingleton<ServerVarCacheSingletone>
    {
        [JsonProperty("varsCache")]
        public Dictionary<string, ServerVarCache> VarsCache { get; set; }

        [JsonProperty("varsLastLoading")]
        public DateTime VarsLastLoading { get; set; }

        /// <summary>
        /// MinValue makes the first IsCooldown check false, so a fresh cache triggers an immediate
        /// load.
        /// </summary>
        public override void ResetToDefault()
        {
            VarsCache = new Dictionary<string, ServerVarCache>();
            VarsLastLoading = DateTime.MinValue;
        }

        public ServerVarCache SaveVarCache<TVarValueType>(string varName,
                                                          string serializedValue,
                                                          string valueGeo,
                                                          string valueName,
                                                          DateTime valueDate,
                                                          IServerVarFormat valueFormat)
        {
            // The current bundle version is stamped on the entry so LoadVarCache can reject it
            // after an app update.
            ServerVarCache varCache = new ServerVarCache() {
                VarName = varName,
                SerializedValue = serializedValue,
                ValueGeo = valueGeo, 
                ValueName = valueName,
                LastModified = valueDate,
                LastModifiedAppVersion = SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.BundleVersion,
            };

            varCache.Value = deserializeValue<TVarValueType>(varCache.SerializedValue, valueFormat);
            // Only a value that deserializes is stored; otherwise any existing entry stays as it
            // was and null is returned.
            if (varCache.Value != null)
            {
                if (!VarsCache.ContainsKey(varName))
                    VarsCache.Add(varName, varCache);
                else
                    VarsCache[varName] = varCache;
                return varCache;
            }
            else
                return null;
        }

        public ServerVarCache LoadVarCache<TVarValueType>(string varName, IServerVarFormat varFormat)
        {
            // Returns null in three cases: no entry; a null entry or one from an older bundle
            // version; or text that no longer deserializes. The last two also remove the stored
            // entry.
            if (!VarsCache.ContainsKey(varName))
            {
                DebugController.Log("ServerVarCacheSingletone.LoadVarCache(" + varName + ") - cash not found (case0)");
                return null;
            }
            ServerVarCache result = VarsCache[varName];
            if (result == null || !isValidAppVersion(result.LastModifiedAppVersion))
            {
                VarsCache.Remove(varName);
                DebugController.Log("ServerVarCacheSingletone.LoadVarCache(" + varName + ") - remove invalid var cash (case1)");
                return null;
            }
            // Deserialized with the caller's format, so text written in a different format is
            // dropped here.
            result.Value = deserializeValue<TVarValueType>(result.SerializedValue, varFormat);
            if (result.Value == null)
            {
                VarsCache.Remove(varName);
                DebugController.Log("ServerVarCacheSingletone.LoadVarCache(" + varName + ") - remove invalid var cash (case2)");
                return null;

            }
            return result;
        }

        /// <summary>
        /// Empty text, a thrown exception and a null result all log one error and return null;
        /// exceptions never escape.
        /// </summary>
        DeserializedValueWrapper deserializeValue<T>(string serializedValue, IServerVarFormat valueFormat)
        {
            if (!string.IsNullOrEmpty(serializedValue))
            {
                try
                {
                    T deserializedValue = (T)(valueFormat.DeserializeValue<T>(serializedValue));
                    // For value types the result is never null, so only a parse exception rejects
                    // them.
                    if (deserializedValue != null)
                        return new DeserializedValueWrapper() { DeserializedValue = deserializedValue };
                }
                catch (Exception)
                {
                }
            }
            DebugController.LogError(string.Format("Error! ServerVarCacheSingletone.deserializeValue<{0}>() - deserialization problem: serializedValue = '{1}'", 
                                                   typeof(T), 
                                                   serializedValue));
            return null;
        }

        /// <summary>
        /// Valid when the cached version equals or is newer than the current bundle version: cached
        /// "1.2.0" with current "1.3.0" is invalid, while "1.3.0" for both is valid. Empty
        /// versions, or text System.Version cannot parse such as "1.3b", count as invalid.
        /// </summary>
        bool isValidAppVersion(string appVersion)
        {
            if (string.IsNullOrEmpty(appVersion) || string.IsNullOrEmpty(SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.BundleVersion))
                return false;
            try
            {
                if (new Version(SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.BundleVersion).CompareTo(new Version(appVersion)) > 0)
                    return false;
            }
            catch (Exception ex)
            {
                DebugController.LogError(string.Format("Error! ServerVarCacheSingletone.isValidAppVersion({0}) - deserialization problem: {1}",
                                                       appVersion,
                                                       ex.Message));
                return false;
            }
            return true;
        }
    }
}
