/*
 * Adds one entry to the base configuration set. The entry is PlayerDataPaths, a non-system
 * List<string> stored in the XmlPlayerPrefs format under a path of the same name.
 */
using System.Collections.Generic;
using Assets.PriteLor.Scripts.Core.Configuration;

namespace Assets.Scripts.CommonImpl.Configuration
{
    public class PixelCreepsConfigInitializer : ConfigInitializer
    {
        public override void Init()
        {
            // The base entries are set up first, and this registration comes after them.
            base.Init();
            var configInfo = new Dictionary<string, ConfigInfo>
            {
                {
                    "PlayerDataPaths",
                    new ConfigInfo
                    {
                        Format = XmlPlayerPrefs,
                        IsSystem = false,
                        ObjectType = typeof (List<string>),
                        Path = "PlayerDataPaths"
                    }
                },
            };
            ConfigManager.RegisterConfigInfos(configInfo);
        }
    }
}
