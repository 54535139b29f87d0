/*
 * Recolors groups of UI widgets to show an on or off state. ToggleWidget stores the state and
 * passes it to each color set, which paints its widgets with the enabled or the disabled color.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ToggleColorWidgetSet
{
    public List<UIWidget> Widgets;
    public Color DecorsColorEnable;
    public Color DecorsColorDisable;

    public void SetToggle(bool state)
    {
        // A set without a widget list does nothing, and null widgets inside a list are skipped.
        if (null == Widgets)
            return;

        foreach (var widget in Widgets)
        {
            if (null != widget)
                widget.color = state ? DecorsColorEnable : DecorsColorDisable;
        }
    }
}
public class ToggleWidget : ArgoWidget
{
    public List<ToggleColorWidgetSet> ColorWidgetSets;
    public ToggleInitializeStateType InitializeState = ToggleInitializeStateType.DISABLE;

    private bool isEnabled = false;

    public bool IsEnabled
    {
        get
        {
            return isEnabled;
        }
    }

    void Awake()
    {
        // Applies the inspector's initial state on Awake, so the widgets show their colors before
        // first use; any value other than ENABLE starts off.
        SetToggle(ToggleInitializeStateType.ENABLE == InitializeState);
    }

    public void SetToggle(bool state)
    {
        isEnabled = state;

        foreach (var toggleColor in ColorWidgetSets)
        {
            if (toggleColor != null)
                toggleColor.SetToggle(state);
        }
    }
}
