/*
 * Toggle button that shows its state with a cross overlay. Subclasses decide where the boolean
 * lives through the abstract Enable property; clicks flip it and fade the cross, and OnEnable
 * resyncs the cross to the stored value.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using Assets.PriteLor.Scripts.UI.Widgets.AnimatedWidgets;
using UnityEngine;

public abstract class CheckButtonWidget : AnimatedWidgetBase
{
    public GameObject Cross;
    public float ShowHideCrossTime = 0.5f;

    protected abstract bool Enable { get; set; }

    protected override void OnEnable()
    {
        base.OnEnable();
        // A 0.01-second fade makes the cross match the stored state almost instantly when the
        // object is enabled.
        animateCross(Enable, 0.01f);
    }

    private void OnClick()
    {
        // The flip is stored first, and the new value then drives the animation.
        animateCross(Enable = !Enable, ShowHideCrossTime);
    }

    protected override IList<ISyncScenarioItem> GetDefaultScenarioItems()
    {
        return new ISyncScenarioItem[0];
    }

    /// <summary>
    /// A true argument fades the cross out (alpha 0), so an enabled state hides the cross and a
    /// disabled one shows it. A missing Cross is skipped.
    /// </summary>
    private void animateCross(bool fade, float duration)
    {
        if (Cross != null)
        {
            Animate(new AlphaTween(Cross, fade ? 0 : 1, duration, TweenPerformer.Ease[EaseType.BackIn]));
        }
    }
}
