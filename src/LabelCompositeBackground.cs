/*
 * Sizes a CompositeSubstrateResizeController to a label's printed width plus an empty width,
 * clamped by optional limits, and applies style colours to its layers. All limits default to zero,
 * meaning none.
 */
using UnityEngine;


public class LabelCompositeBackground : MonoBehaviour
{
    public float BackgroundEmptyWidth = 0;
    public float BackgroundMinWidth = 0;
    public float BackgroundMaxWidth = 0;
    
    public CompositeSubstrateResizeController CompositeSubstrate;

    private void Awake()
    {
        if (BackgroundEmptyWidth == 0)
        {
            // A zero empty width falls back to the substrate's StartWidth.
            BackgroundEmptyWidth = CompositeSubstrate.StartWidth;
        }
    }

    public void SetBackgroundWidth(float width)
    {
        // Example: empty 40 plus text 120 gives 160, which is truncated to int after clamping and
        // sent to SetWidth.
        CompositeSubstrate.SetWidth((int)_ConvertWidthValue(BackgroundEmptyWidth + width));
    }

    public void SetBackgroundForText(UILabel label)
    {
        SetBackgroundWidth(label.printedSize.x);
    }

    public void SetStyle(LabelCompositeBackgroundStyle style)
    {
        // Unlike the resize controller, this needs Background, Foreground and Frame all assigned;
        // ForegroundLine is left uncoloured.
        CompositeSubstrate.Background.Color = style.GetBackgroundColor();
        CompositeSubstrate.Foreground.Color = style.GetForegroundColor();
        CompositeSubstrate.Frame.Color = style.GetFrameColor();
    }

    private float _ConvertWidthValue(float width)
    {
        if (BackgroundMaxWidth > 0)
        {
            if (width > BackgroundMaxWidth)
            {
                return BackgroundMaxWidth;
            }
        }

        // Limits of zero or less are ignored; the maximum is checked before the minimum.
        if (BackgroundMinWidth > 0)
        {
            if (width < BackgroundMinWidth)
            {
                return BackgroundMinWidth;
            }
        }

        return width;
    }
}
