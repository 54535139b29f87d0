/*
 * Save turns the data into XML text with an XmlSerializer built for the config's ObjectType and
 * hands it to writeText. Load gets the text back through readText and reads it with a serializer
 * of the same type. The two protected virtual hooks decide where the text lives, so a subclass can
 * move it without touching the serialization.
 */
using System.IO;
using System.Xml.Serialization;
using Assets.DravonexFramework.Scripts.Core.Configuration;

namespace Assets.PriteLor.Scripts.Core.Configuration.Storage
{
    /// <summary>
    /// Keeps a config as XmlSerializer text of its ObjectType in a file.
    /// </summary>
    public class XmlConfigStorage : IConfigStorage
    {
        public virtual bool IsFileStorage
        {
            get { return true; }
        }

        public void SaveConfig(ConfigInfo configInfo, object data)
        {
            var serializer = new XmlSerializer(configInfo.ObjectType);
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, data);
                writeText(configInfo, writer.ToString());
            }
        }

        /// <summary>
        /// Returns null when there is no text for the config.
        /// </summary>
        public object LoadConfig(ConfigInfo configInfo)
        {
            var text = readText(configInfo);
            if (text == null)
                return null;

            var serializer = new XmlSerializer(configInfo.ObjectType);
            using (var reader = new StringReader(text))
            {
                // Malformed text, or XML of another type, makes Deserialize throw instead of
                // returning null.
                return serializer.Deserialize(reader);
            }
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
