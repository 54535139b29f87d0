using System;
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization;
using Assets.DravonexFramework.Scripts.Core.IoC;
using Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization;
using DravonexFramework;

namespace Assets.PriteLor.Scripts.Core.Configuration.Storage
{
    /// <summary>
    /// Keeps an ISerializableObject config in a file as the version of its type, then its own
    /// bytes with their length. Bytes of an older version are read by the deserializer that the
    /// app version manager holds for that version.
    /// </summary>
    public class VersionedBinaryConfigStorage : IConfigStorage
    {
        public virtual bool IsFileStorage
        {
            get { return true; }
        }

        public void SaveConfig(ConfigInfo configInfo, object data)
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(IoCContainer.GetInstance<IAppVersionManager>().GetVersionFor(configInfo.ObjectType));
                writer.WriteByteArray(((ISerializableObject)data).Serialize());
                writer.Flush();
                writeBytes(configInfo, stream.ToArray());
            }
        }

        /// <summary>
        /// Returns null when there are no bytes for the config, or when they are of a version that
        /// is neither the current one nor has a deserializer.
        /// </summary>
        public object LoadConfig(ConfigInfo configInfo)
        {
            var bytes = readBytes(configInfo);
            if (bytes == null)
                return null;

            int version;
            byte[] objectBytes;
            using (var reader = new BinaryReader(new MemoryStream(bytes)))
            {
                version = reader.ReadInt32();
                objectBytes = reader.ReadByteArray();
            }

            var versionManager = IoCContainer.GetInstance<IAppVersionManager>();
            var config = (ISerializableObject)Activator.CreateInstance(configInfo.ObjectType);
            if (version == versionManager.GetVersionFor(configInfo.ObjectType))
            {
                config.Deserialize(objectBytes);
                return config;
            }

            var deserializer = versionManager.GetDeserializerFor(configInfo.ObjectType, version);
            if (deserializer == null)
            {
                DebugController.LogError(string.Format("There is no deserializer of {0} version {1} for {2}", configInfo.ObjectType.Name, version, configInfo.Path));
                return null;
            }

            deserializer.Deserialize(config, objectBytes);
            return config;
        }

        protected virtual byte[] readBytes(ConfigInfo configInfo)
        {
            return ConfigStorageHelper.ReadBytes(configInfo);
        }

        protected virtual void writeBytes(ConfigInfo configInfo, byte[] bytes)
        {
            ConfigStorageHelper.WriteBytes(configInfo, bytes);
        }
    }
}
