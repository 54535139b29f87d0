/*
 * Supplies a fixed plugin identifier string through the IPlugin Identifier property and holds no
 * other state or behavior.
 */
using UnityEngine;
using DravonexFramework;

using Assets.DravonexFramework.Scripts.Core.Plugins;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidCommon
{
    public class AndroindCommonPlugin : IPlugin
    {
        private const string IDENTIFIER = "ANDROID_COMMON_ARGO_PLUGIN";
        public string Identifier
        {
            get
            {
                return IDENTIFIER;
            }
        }
    }
}
