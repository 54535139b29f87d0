/*
 * A TweenWidget that animates its own alpha from the StartValue to the EndValue in functionData,
 * using the configured duration and easing function.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;

namespace Assets.PriteLor.Scripts.UI.Widgets.AnimatedWidgets
{
    public class AlphaTweenWidget : TweenWidget
    {
        public override ISyncScenarioItem GetScenarioItem()
        {
            return new AlphaTween(this, functionData.EndValue, functionData.Duration, functionData.Function.SimulateFunction, TweenEndValueType.To);
        }

        public override void SetStartValue()
        {
            // Built with no duration and played at once, so the alpha snaps to the start value
            // before the main tween is created.
            new AlphaTween(this, functionData.StartValue).Play();
        }
    }
}
