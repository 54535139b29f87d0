using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.ConstantsContainers;

namespace Assets.DravonexFramework.Scripts.Core.Audio
{
    /// <summary>
    /// Names of the UI sounds a widget can pick. Sounds themselves are registered with and played
    /// by UIAudioPlayer under these names.
    /// </summary>
    public class UISounds : IConstantsContainer
    {
        public const string None = "None";

        public List<string> GetConstants()
        {
            return new List<string> { None };
        }
    }
}
