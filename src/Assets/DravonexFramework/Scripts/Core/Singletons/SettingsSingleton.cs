/*
 * Lazily loads, or creates, a ScriptableObject settings asset from the folder and file name that
 * TSettingsPath supplies, using ScriptableObjectHelper.LoadOrCreate. On first access it calls Init
 * and caches the asset statically for each closed generic type. After the cached asset is
 * destroyed, Instance returns null.
 */
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Helpers;
using Assets.PriteLor.Scripts.Core.Helpers;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Singletons
{
	public abstract class SettingsSingleton<TSettings, TSettingsPath> : ScriptableObject
        where TSettings : ScriptableObject
        where TSettingsPath : ISettingsPath, new()
    {
        protected SettingsSingleton() { }
        private static bool applicationIsQuitting = false;
        private static TSettings _instance;
        public static TSettings Instance
        {
            get
            {
                if (applicationIsQuitting)
                {
                    DebugController.Log<SingletonLogContext>("Instance '" + typeof(TSettings) + "' already destroyed on application quit." + " Won't create again - returning null.");
                    return null;
                }

                if (_instance == null)
                {
                    var path = new TSettingsPath();
                    string folder = path.GetFolder();
                    // An empty folder or file name is only logged, and loading still goes ahead
                    // with it.
                    if (string.IsNullOrEmpty(folder))
                    {
                        DebugController.LogError<SingletonLogContext>("path is null or empty");
                    }

                    string fileName = path.GetFileName();
                    if (string.IsNullOrEmpty(fileName))
                    {
                        DebugController.LogError<SingletonLogContext>("file name is null or empty");
                    }

                    // TSettings is expected to be the class deriving from this one, so that the
                    // following cast reaches its Init override.
                    _instance = ScriptableObjectHelper.LoadOrCreate<TSettings>(folder, fileName);
                    (_instance as SettingsSingleton<TSettings, TSettingsPath>).Init();
                    return _instance;
                }

                return _instance;
            }
        }

        /// <summary>
        /// Sets the flag only when the cached instance itself is destroyed, so destroying other
        /// copies of the asset does not disable Instance.
        /// </summary>
        private void OnDestroy()
        {
            if (ReferenceEquals(this, Instance))
                applicationIsQuitting = true;
        }

        /// <summary>
        /// Runs once, right after the asset is first loaded or created, and does nothing unless it
        /// is overridden.
        /// </summary>
        protected virtual void Init()
        {

        }
    }
}
