/*
 * Registry that maps each type to its current serialization version, and each type and version
 * pair to a deserializer. Registering again for the same key overwrites the earlier entry.
 */
using System;
using System.Collections.Generic;
using DravonexFramework;

namespace Assets.DravonexFramework.Scripts.Core.Configuration {
    public class AppVersionManager : IAppVersionManager, ILogContext {
        private readonly Dictionary<Type, int> registeredVersions = new Dictionary<Type, int>();
        private readonly Dictionary<Type, Dictionary<int, BinarySerialization.IVersionDeserializer>> deserializers = new Dictionary<Type, Dictionary<int, BinarySerialization.IVersionDeserializer>>();

        public Int32 GetVersionFor(Type type)
        {
            int version;
            // An unregistered type falls back to version 0 with a warning instead of throwing.
            if(!registeredVersions.TryGetValue(type, out version))
            {
                version = 0;
                DebugController.LogWarning(this, $"Version for {type} was not found");
            }
            return version;
        }

        public void RegisterVersionFor<T>(Int32 version)
        {
            registeredVersions[typeof (T)] = version;
        }

        public BinarySerialization.IVersionDeserializer GetDeserializerFor(Type type, Int32 version) {
            // Returns null when either the type or that version has no deserializer.
            return deserializers.ContainsKey(type) && deserializers[type].ContainsKey(version) ? deserializers[type][version] : null;
        }

        public void RegisterDeserializerFor<T>(Int32 version, Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization.VersionDeserializer<T> versionDeserializer) {
            var type = typeof(T);
            // The inner per-version map is created the first time a deserializer is registered for
            // a type.
            if (!deserializers.ContainsKey(type)) {
                deserializers[type] = new Dictionary<int, BinarySerialization.IVersionDeserializer>();
            }
            deserializers[type][version] = versionDeserializer;
        }
    }
}
