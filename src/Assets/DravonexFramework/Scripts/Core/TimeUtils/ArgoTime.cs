using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.TimeUtils
{
    /// <summary>
    /// The game's clock: the frame delta and the fixed delta of Unity's Time.
    /// </summary>
    public static class ArgoTime
    {
        public static float DeltaTime
        {
            get { return Time.deltaTime; }
        }

        public static float FixedDeltaTime
        {
            get { return Time.fixedDeltaTime; }
        }
    }
}
