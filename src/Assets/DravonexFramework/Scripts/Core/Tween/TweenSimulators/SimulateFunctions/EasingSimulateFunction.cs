namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenSimulators.SimulateFunctions
{
    /// <summary>
    /// A simulate function that eases with the ease function of an EaseType.
    /// </summary>
    public class EasingSimulateFunction : ISimulateFunction
    {
        private readonly EaseFunction easeFunction;

        public EasingSimulateFunction(EaseType easeType)
        {
            this.easeFunction = EaseFunctions.ByType[easeType];
        }

        public float Invoke(float time, float startValue, float endValue, float duration)
        {
            return this.easeFunction(time, startValue, endValue, duration);
        }
    }
}
