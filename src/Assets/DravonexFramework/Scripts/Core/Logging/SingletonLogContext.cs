namespace DravonexFramework
{
    /// <summary>
    /// Log context of the singletons (Singleton, PrefabSingleton, SettingsSingleton).
    /// </summary>
    public class SingletonLogContext : ILogContext
    {
    }
}
