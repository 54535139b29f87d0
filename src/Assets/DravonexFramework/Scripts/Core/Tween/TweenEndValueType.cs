using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween
{
    /// <summary>
    /// Decides how the configured value becomes the tween target; To is the default.
    /// </summary>
    public enum TweenEndValueType
    {
        /// <summary>
        /// Animate to the given value.
        /// </summary>
        To = 0x0,
        /// <summary>
        /// Animate to the old value plus the speicifed parameter
        /// </summary>
        Shift = 0x1,
        /// <summary>
        /// Normally a tween is defined with the endvalue. This allows you to animate from a value to the current (the end) value. 
        /// </summary>
        On = 0x2,
    }
}
