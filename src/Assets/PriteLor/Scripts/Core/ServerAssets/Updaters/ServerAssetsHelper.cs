/*
 * Builds a catalog name as prefix, a hyphen, then the platform enum name in lower case. For
 * example, prefix "ads" and a member named Ios give "ads-ios".
 */
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using System;

namespace Assets.PriteLor.Scripts.Core.ServerAssets.Updaters
{
    public static class ServerAssetsHelper
    {
        public static string GetCatalog(string prefix, PlatformType platformType)
        {
            return prefix + '-' + platformType.ToString().ToLower();
        }
    }
}
