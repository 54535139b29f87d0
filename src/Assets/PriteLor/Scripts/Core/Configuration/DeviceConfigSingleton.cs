using Assets.DravonexFramework.Scripts.Core.Singletons;

namespace Assets.PriteLor.Scripts.Core.Configuration
{
    /// <summary>
    /// A per-device config kept in player prefs as Json.NET text under "&lt;Type&gt;_ConfigId". It
    /// is loaded the first time Instance is read, or reset to its defaults when nothing is saved,
    /// and saved when the application pauses.
    /// </summary>
    public abstract class DeviceConfigSingleton<T> where T : DeviceConfigSingleton<T>, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    ConfigManager.RegisterConfigInfo(ConfigId, new ConfigInfo
                    {
                        Format = ConfigInitializer.JsonNetPlayerPrefs,
                        IsSystem = false,
                        ObjectType = typeof(T),
                        Path = ConfigId
                    });

                    instance = ConfigManager.LoadConfig<T>(ConfigId);
                    if (instance == null)
                    {
                        instance = new T();
                        instance.ResetToDefault();
                    }

                    Singleton<ArgoApp>.Instance.ApplicationPause += instance.onApplicationPause;
                }
                return instance;
            }
        }

        private static string ConfigId
        {
            get { return string.Format("{0}_ConfigId", typeof(T).Name); }
        }

        public abstract void ResetToDefault();

        public void Save()
        {
            ConfigManager.SaveConfig(ConfigId, this);
        }

        private void onApplicationPause(bool pause)
        {
            if (pause)
                Save();
        }
    }
}
