using System;
using UnityEngine;

/// <summary>
/// Colours of one composite label background style: the background, foreground and frame layers.
/// </summary>
[Serializable]
public class LabelCompositeBackgroundStyle
{
    public LabelCompositeBackgroundStyleType StyleType;

    [SerializeField] private Color backgroundColor = Color.white;
    [SerializeField] private Color foregroundColor = Color.white;
    [SerializeField] private Color frameColor = Color.white;

    public Color GetBackgroundColor()
    {
        return backgroundColor;
    }

    public Color GetForegroundColor()
    {
        return foregroundColor;
    }

    public Color GetFrameColor()
    {
        return frameColor;
    }
}
