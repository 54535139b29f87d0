/*
 * Gathers analytics providers from the plugins of the current platform configuration when the
 * singleton initializes, then sends every event it receives to those providers. Plugins that are
 * not analytics plugins are skipped, and a plugin that returns no provider is logged and left out.
 * Providers are called in the order their plugins are listed; with none registered, every send
 * does nothing.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.DravonexFramework.Scripts.Core.Plugins;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Analytics
{
    /// <summary>
    /// Sends events to the providers of the platform's analytics plugins, each created once when
    /// the manager starts.
    /// </summary>
    public class AnalyticsManager : Singleton<AnalyticsManager>
    {
        /// <summary>
        /// The reference is readonly but the list is not: Init adds to it, and the send methods
        /// only read it.
        /// </summary>
        private readonly List<IAnalyticsProvider> providers = new List<IAnalyticsProvider>();

        protected override void Init(GameObject root)
        {
            PlatformConfiguration platformConfiguration = PlatformSettings.Instance.Configuration;

            foreach (IPlugin plugin in platformConfiguration.Plugins)
            {
                IAnalyticsPlugin analyticsPlugin = plugin as IAnalyticsPlugin;
                if (analyticsPlugin != null)
                {
                    IAnalyticsProvider provider = analyticsPlugin.CreateAnalyticsProvider();

                    // The log comes before the null check, so a plugin that yields no provider
                    // still shows up in the log.
                    DebugController.Log(string.Format("AnalyticsManager.Init() - register analytics plugin : pluginId = {0}, provider {1}", analyticsPlugin.Identifier, provider != null ? "created" : "is null"));

                    if (provider != null)
                    {
                        providers.Add(provider);
                    }
                }
            }
        }

        /// <summary>
        /// To every provider.
        /// </summary>
        public void SendEvent(string id, float? value = null)
        {
            // If no plugin supplied a provider, the loop body never runs and the event is dropped
            // without a message.
            foreach (IAnalyticsProvider provider in providers)
            {
                provider.SendEvent(id, value);
            }
        }

        /// <summary>
        /// Only to the providers of the given backend.
        /// </summary>
        public void SendEvent(string id, float? value, AnalyticsType analyticsType)
        {
            foreach (IAnalyticsProvider provider in providers)
            {
                // For example, with one provider of each of two backends, only the provider whose
                // AnalyticsType equals the argument receives the event.
                if (provider.AnalyticsType == analyticsType)
                {
                    provider.SendEvent(id, value);
                }
            }
        }

        /// <summary>
        /// Unlike the typed SendEvent overload, this has no backend filter: every provider receives
        /// the purchase.
        /// </summary>
        public void SendPurcaseEvent(string currency, float value, string itemType, string itemID, string cartType)
        {
            foreach (IAnalyticsProvider provider in providers)
            {
                provider.SendPurcaseEvent(currency, value, itemType, itemID, cartType);
            }
        }
    }
}
