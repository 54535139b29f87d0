namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators.SimulateFunctions
{
    /// <summary>
    /// Easing is the default value, so an unset function type uses an easing function.
    /// </summary>
    public enum SimulateFunctionType
    {
        /// <summary>
        /// Interpolate time between 0 and 1 using easing function.
        /// </summary>
        Easing = 0,

        /// <summary>
        /// Interpolate time using AnimationCurve object.
        /// </summary>
        AnimationCurve = 1
    }
}
