/*
 * Lazily created singleton of a DicObject subclass, kept through ConfigManager as a
 * versioned-binary player-prefs config. The first Instance access creates a default T, registers
 * its ConfigInfo under ConfigId, and swaps in the loaded copy if one comes back. The object saves
 * itself whenever the application pauses. Serialization turns the DicObject's dictionary into
 * DictionarySerializer bytes and writes them as one byte array.
 */
using Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization;
using Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization;
using Assets.DravonexFramework.Scripts.Core.Configuration.DictionarySerialization;
using Assets.DravonexFramework.Scripts.Core.Configuration.DictionarySerialization.Fields;
using Assets.PriteLor.Scripts.Core.Configuration.Storage;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using System;
using System.Collections.Generic;
using System.IO;

namespace Assets.PriteLor.Scripts.Core.Configuration
{
    public abstract class DeviceBinaryConfigSingleton<T, TKey> : DicObject<TKey>, ISerializableObject where T : DeviceBinaryConfigSingleton<T, TKey>, new() where TKey: struct, IFormattable, IConvertible, IComparable
    {
        private static T instance;
        protected DeviceBinaryConfigSingleton(List<IDicField> fields) : base(fields)
        {
            // Each constructed instance subscribes, so whichever one receives the pause event
            // saves through ConfigManager.
            ArgoApp.Instance.ApplicationPause += onApplicationPause;
        }
        public static T Instance
        {
            get
            {
                // A default instance is created first because ConfigId and ConfigInfo are instance
                // members, and they are needed to register and load the config.
                if (instance == null)
                {
                    instance = new T();
                    ConfigManager.RegisterConfigInfo(instance.ConfigId, instance.ConfigInfo);
                    var loadedInstance = ConfigManager.LoadConfig<T>(instance.ConfigId);
                    if (loadedInstance != null)
                        instance = loadedInstance;
                }
                return instance;
            }
        }
        public virtual ConfigInfo ConfigInfo
        {
            get
            {
                return new ConfigInfo
                {
                    Format = ConfigInitializer.VersionedBinaryPlayerPrefs,
                    IsSystem = false,
                    ObjectType = typeof(T),
                    Path = ConfigId
                };
            }
        }
        public virtual string ConfigId
        {
            get
            {
                return string.Format("{0}_ConfigId", typeof(T).Name);
            }
        }
        private void onApplicationPause(bool pause)
        {
            if (pause)
                Save();
        }

        public void Save()
        {
            ConfigManager.SaveConfig(ConfigId, this);
        }

        public void Serialize(BinaryWriter writer)
        {
            BinarySerializeHelper.WriteByteArray(writer, DictionarySerializer.Serialize(ToDic()));
        }

        public void Deserialize(BinaryReader reader)
        {
            // Keys are read as 4-byte ints whatever TKey is, so the result matches what was
            // written only when ToDic produced Int32 keys.
            ParseDic(DictionarySerializer.Deserialize<int, object>(BinarySerializeHelper.ReadByteArray(reader)));
        }

        /// <summary>
        /// Returning 0 only sets the starting capacity in SerializableObjectExt.Serialize; the
        /// stream grows as bytes are written.
        /// </summary>
        public int StreamSize
        {
            get
            {
                return 0;
            }
        }
    }
}
