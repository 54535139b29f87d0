/*
 * Player record flagged as default or not, holding string identifiers for each social platform.
 * IDs can be added and checked, and the platforms in use can be enumerated.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SocialPlatforms;

namespace Assets.DravonexFramework.Scripts.Core.Players
{
    public interface IPlayerData
    {
        bool IsDefault
        {
            get;
            set;
        }

        bool ContainsID(SocialPlatformType platformType, string id);
        void AddID(SocialPlatformType platformType, string id);

        IEnumerable<SocialPlatformType> PlatformTypes { get; }
    }

}
