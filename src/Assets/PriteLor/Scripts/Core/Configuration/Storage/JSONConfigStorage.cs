using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Configuration.JSONSerialization;

namespace Assets.PriteLor.Scripts.Core.Configuration.Storage
{
    /// <summary>
    /// Keeps an IVarSerializable config as MiniJSON text of its dictionary in a file.
    /// </summary>
    public class JSONConfigStorage : IConfigStorage
    {
        public virtual bool IsFileStorage
        {
            get { return true; }
        }

        public void SaveConfig(ConfigInfo configInfo, object data)
        {
            writeText(configInfo, MiniJSON.Serialize(((IVarSerializable)data).ToDictionary()));
        }

        /// <summary>
        /// A new ObjectType is filled from the stored dictionary; null when there is no text or
        /// the text is not a JSON object.
        /// </summary>
        public object LoadConfig(ConfigInfo configInfo)
        {
            var text = readText(configInfo);
            if (text == null)
                return null;

            var dictionary = MiniJSON.Deserialize(text) as Dictionary<string, object>;
            if (dictionary == null)
                return null;

            var config = (IVarSerializable)Activator.CreateInstance(configInfo.ObjectType);
            config.FromDictionary(dictionary);
            return config;
        }

        protected virtual string readText(ConfigInfo configInfo)
        {
            return ConfigStorageHelper.ReadText(configInfo);
        }

        protected virtual void writeText(ConfigInfo configInfo, string text)
        {
            ConfigStorageHelper.WriteText(configInfo, text);
        }
    }
}
