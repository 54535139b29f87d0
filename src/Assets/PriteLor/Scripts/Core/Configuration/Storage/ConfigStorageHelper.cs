using System;
using System.IO;
using Assets.PriteLor.Scripts.Core.Helpers;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Configuration.Storage
{
    /// <summary>
    /// Reads and writes the raw text or bytes of a config. System configs come from the game's
    /// Resources, user configs from files under persistentDataPath, and the player prefs forms
    /// keep the same data under the config's path as the key.
    /// </summary>
    public static class ConfigStorageHelper
    {
        public static string ReadText(ConfigInfo configInfo)
        {
            if (configInfo.IsSystem)
                return PrefabHelper.GetTextFromResources(configInfo.Path);

            var fullPath = configInfo.GetFullPath();
            return File.Exists(fullPath) ? File.ReadAllText(fullPath) : null;
        }

        public static void WriteText(ConfigInfo configInfo, string text)
        {
            var fullPath = configInfo.GetFullPath();
            createDirectory(fullPath);
            File.WriteAllText(fullPath, text);
        }

        public static byte[] ReadBytes(ConfigInfo configInfo)
        {
            if (configInfo.IsSystem)
            {
                // Resources paths omit the extension, as in PrefabHelper.GetTextFromResources.
                var asset = Resources.Load<TextAsset>(Path.ChangeExtension(configInfo.Path, null));
                return asset != null ? asset.bytes : null;
            }

            var fullPath = configInfo.GetFullPath();
            return File.Exists(fullPath) ? File.ReadAllBytes(fullPath) : null;
        }

        public static void WriteBytes(ConfigInfo configInfo, byte[] bytes)
        {
            var fullPath = configInfo.GetFullPath();
            createDirectory(fullPath);
            File.WriteAllBytes(fullPath, bytes);
        }

        /// <summary>
        /// Returns null when nothing is kept under the config's path.
        /// </summary>
        public static string ReadPrefsText(ConfigInfo configInfo)
        {
            return PlayerPrefs.HasKey(configInfo.Path) ? PlayerPrefs.GetString(configInfo.Path) : null;
        }

        public static void WritePrefsText(ConfigInfo configInfo, string text)
        {
            PlayerPrefs.SetString(configInfo.Path, text);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Player prefs hold only strings, so bytes are kept as Base64 text.
        /// </summary>
        public static byte[] ReadPrefsBytes(ConfigInfo configInfo)
        {
            var text = ReadPrefsText(configInfo);
            return text != null ? Convert.FromBase64String(text) : null;
        }

        public static void WritePrefsBytes(ConfigInfo configInfo, byte[] bytes)
        {
            WritePrefsText(configInfo, Convert.ToBase64String(bytes));
        }

        private static void createDirectory(string fullPath)
        {
            var directory = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
        }
    }
}
