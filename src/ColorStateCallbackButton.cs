/*
 * Two-state button that tints its state widgets with ActiveColor or InactiveColor. On click it can
 * flip the state and then call the named callback with the resulting state. Awake starts it
 * unchecked. SetChecked is public so other code can set the state without invoking the callback.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using UnityEngine;

public class ColorStateCallbackButton : CallbackButton
{
    public List<UIWidget> StateWidgets;

    public Color ActiveColor;

    public Color InactiveColor;

    public bool ToggleOnClick;

    protected bool Checked;

    private void Awake()
    {
        // Forces a known unchecked state and applies InactiveColor before any click or external
        // SetChecked call.
        SetChecked(false);
    }

    protected virtual void OnClick()
    {
        if (ToggleOnClick)
        {
            SetChecked(!Checked);
        }

        // The callback is built on each click and receives Checked after any toggle, so the target
        // sees the new state.
        if (CallbackObject != null && CallbackMethod != null)
        {
            new Callback(CallbackObject.gameObject, CallbackMethod, Checked).Invoke();
        }
    }

    public void SetChecked(bool state)
    {
        // Sets the state even when StateWidgets is empty, so IsChecked stays correct without
        // visuals.
        Checked = state;
        foreach (UIWidget stateWidget in StateWidgets)
        {
            stateWidget.color = state ? ActiveColor : InactiveColor;
            stateWidget.Invalidate(false);
        }
    }

    public bool IsChecked()
    {
        return Checked;
    }
}
