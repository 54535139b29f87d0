/*
 * Storage that saves and loads config data by ConfigInfo and reports whether it is file based.
 */
using Assets.PriteLor.Scripts.Core.Configuration;

namespace Assets.DravonexFramework.Scripts.Core.Configuration
{
    public interface IConfigStorage
    {
        bool IsFileStorage { get; }

        void SaveConfig(ConfigInfo configInfo, object data);

        object LoadConfig(ConfigInfo configInfo);
    }
}
