using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.AppResolutionProviders
{
    /// <summary>
    /// For a landscape screen, where the height is the short side: HD above 720 pixels.
    /// </summary>
    public class DefaultLandscapeAppResolutionProvider : IAppResolutionProvider
    {
        public bool IsHD()
        {
            return Screen.height > 720;
        }
    }
}
