using System;
using System.Reflection;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

namespace Game.Tests.Core
{
    /// <summary>
    /// Quits as the engine does, then ends the process as far as the game's statics go: a relaunch
    /// in a new process finds no prefab singleton marked as quitting.
    /// </summary>
    internal static class AppProcess
    {
        public static void Quit()
        {
            EngineHost.Quit();
            foreach (Type type in typeof(PrefabSingleton<,>).Assembly.GetTypes())
            {
                Type parent = type.BaseType;
                if (parent != null && parent.IsGenericType && parent.GetGenericTypeDefinition() == typeof(PrefabSingleton<,>))
                    parent.GetField("applicationIsQuitting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
        }
    }
}
