using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.DravonexFramework.Scripts.Core.PlatformConfigurations
{
    /// <summary>
    /// What a build for one platform carries: its bundle id and its plugins, in the order given.
    /// </summary>
    public class PlatformConfiguration
    {
        private readonly string bungleID;
        private readonly IPlugin[] plugins;

        public PlatformConfiguration(string bungleID, IPlugin[] plugins)
        {
            this.bungleID = bungleID;
            this.plugins = plugins;
        }

        public string BungleID
        {
            get { return bungleID; }
        }

        public IPlugin[] Plugins
        {
            get { return plugins; }
        }

        /// <summary>
        /// The first plugin of type T, or null when the configuration has none.
        /// </summary>
        public T GetPlugin<T>() where T : class, IPlugin
        {
            foreach (var plugin in plugins)
            {
                T result = plugin as T;
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }
    }
}
