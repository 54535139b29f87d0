/*
 * Represents one server-controlled variable of type T, together with where its value came from:
 * geo, value name and modification date. The constructor starts from the device cache when a valid
 * entry exists and from the default otherwise. ApplyLoadedValue stores a newly loaded value in the
 * cache first. It updates the variable and raises ValueChanged only when the cache accepted that
 * value.
 */
using UnityEngine;

using Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization;

using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars.Format;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars.Format;
using Assets.Extensions.Dravonex.ArgoVarServer.ServerVars;
using Assets.Extensions.Dravonex.DravonexVarServer.ServerVars;
using Assets.PriteLor.Scripts.Core.Configuration;

using DravonexFramework;
using Assets.Extensions.Dravonex.ArgoVarServer.Manager;

namespace Assets.Extensions.Dravonex.ArgoVarServer.ServerVars
{
    public class ServerVar<T> : IServerVar
    {
        public ServerVar(string name, T defaultValue, IServerVarFormat format = null)
        {
            this.Name = name;
            // Cached text is deserialized with this format, so it must match the format in use to
            // be accepted.
            this.Format = format ?? new DeprecatedServerVarFormat();

            ServerVarCache cachedVar = DeviceConfigSingleton<ServerVarCacheSingletone>.Instance.LoadVarCache<T>(name, this.Format);
            // A cache miss, an entry from an older app version, or text that fails to deserialize
            // all lead to the default value.
            this.Value = cachedVar != null ? (T)cachedVar.Value.DeserializedValue : defaultValue;
            // Recomputed from Value so it reflects the default when nothing was cached.
            this.SerializedValue = this.Format.SerializeValue(Value);

            this.ValueGeo = cachedVar != null ? cachedVar.ValueGeo : VarsServerConfig.COMMON_VALUE_GEO;
            this.ValueName = cachedVar != null ? cachedVar.ValueName : VarsServerConfig.STATIC_VALUE_NAME;
            // Left null without a cache entry, which makes FileVarLoader download the file on the
            // next load.
            this.LastModified = cachedVar != null ? cachedVar.LastModified : (System.Nullable<System.DateTime>)null;

            DebugController.Log(string.Format("ServerVar.Constructor<{0}>({1}) - loadedFromCache = {2}, serializedValue = '{3}'",
                typeof(T), this.Name, (null != cachedVar), this.SerializedValue));
        }

        public event System.Action ValueChanged;

        public string Name { get; protected set; }

        public T Value { get; protected set; }

        public string SerializedValue { get; protected set; }

        public string ValueGeo { get; protected set; }

        public string ValueName { get; protected set; }

        public System.Nullable<System.DateTime> LastModified { get; set; }

        public IServerVarFormat Format { get; protected set; }

        public bool ApplyLoadedValue(string serializedValue, string valueGeo, string valueName, System.DateTime valueDate)
        {
            // The cache returns null for a value that fails to deserialize; the variable then
            // keeps its previous value and no event is raised.
            ServerVarCache cachedVar = DeviceConfigSingleton<ServerVarCacheSingletone>.Instance.SaveVarCache<T>(this.Name, serializedValue, valueGeo, valueName, valueDate, this.Format);

            if (cachedVar == null)
            {
                DebugController.Log(string.Format("Error! ServerVar.SetValue<{0}>({1}) - set new value error : serializedValue = '{2}'",
                    typeof(T), this.Name, this.SerializedValue));
                return false;
            }

            // Every field is taken from the cache entry so the variable and its stored copy stay
            // identical.
            this.Value = (T)cachedVar.Value.DeserializedValue;
            this.SerializedValue = cachedVar.SerializedValue;
            this.ValueGeo = cachedVar.ValueGeo;
            this.ValueName = cachedVar.ValueName;
            this.LastModified = cachedVar.LastModified;

            DebugController.Log(string.Format("ServerVar.LoadValue<{0}>({1}) - new value loaded : serializedValue = {2}",
                typeof(T), this.Name, this.SerializedValue));

            // Raised on every successful apply, even if the new value equals the old one.
            if (this.ValueChanged != null)
            {
                this.ValueChanged();
            }
            return true;
        }
    }
}
