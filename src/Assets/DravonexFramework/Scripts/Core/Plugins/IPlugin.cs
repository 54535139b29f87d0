/*
 * Base plugin contract: every plugin exposes a string identifier.
 */
using System;

namespace Assets.DravonexFramework.Scripts.Core.Plugins
{
    public interface IPlugin
    {
        String Identifier { get; }
    }
}
