/*
 * Sizes a background sprite to a label's printed width plus a fixed empty width, clamped between a
 * minimum and a maximum.
 */
using UnityEngine;


public class LabelBackground : MonoBehaviour
{
    public ArgoSprite Background;
    public float BackgroundEmptyWidth = 110;
    public float BackgroundMinWidth = 110;
    public float BackgroundMaxWidth = 550;


    private void Awake()
    {
        // A zero empty width means the sprite's authored width is used as the base.
        if (BackgroundEmptyWidth == 0)
        {
            BackgroundEmptyWidth = Background.Width;
        }
    }

    public void SetBackgroundWidth(float width)
    {
        // Example: empty 110 plus text 200 gives 310, which lies inside 110–550 and is kept; text
        // 500 gives 610, which is clamped to 550.
        Background.Width = (int)convertWidthValue(BackgroundEmptyWidth + width);
    }

    public void SetBackgroundForText(UILabel label)
    {
        SetBackgroundWidth(label.printedSize.x);
    }

    private float convertWidthValue(float width)
    {
        // A limit of zero or less disables that bound. The maximum is checked first, so if the
        // minimum exceeds the maximum, a width above the maximum returns the maximum.
        if (BackgroundMaxWidth > 0)
        {
            if (width > BackgroundMaxWidth)
            {
                return BackgroundMaxWidth;
            }
        }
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
