using Assets.DravonexFramework.Scripts.Core.Configuration;
using Newtonsoft.Json;

namespace Assets.PriteLor.Scripts.Core.Configuration.Storage
{
    /// <summary>
    /// Keeps a config as Json.NET text in player prefs under the config's path, so the
    /// JsonProperty names of the config's type are the stored keys.
    /// </summary>
    public class JsonNetPrefsConfigStorage : IConfigStorage
    {
        public bool IsFileStorage
        {
            get { return false; }
        }

        public void SaveConfig(ConfigInfo configInfo, object data)
        {
            ConfigStorageHelper.WritePrefsText(configInfo, JsonConvert.SerializeObject(data));
        }

        /// <summary>
        /// Null for a missing entry or for text Json.NET can't read.
        /// </summary>
        public object LoadConfig(ConfigInfo configInfo)
        {
            var text = ConfigStorageHelper.ReadPrefsText(configInfo);
            try
            {
                return text != null ? JsonConvert.DeserializeObject(text, configInfo.ObjectType) : null;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
