/*
 * Resizes a layered background of up to four sprites to one width. The background and frame take
 * the width directly. The foreground and its line are narrowed by DeltaWidth and corrected for
 * their local scale. The foreground is also scaled down so it sits DeltaHeigth inside the
 * background's height. Any missing layer is skipped.
 */
using UnityEngine;

public class CompositeSubstrateResizeController : MonoBehaviour
{
    public int DeltaHeigth = 14;
    public int DeltaWidth = 22;
    public ArgoSprite Background;
    public ArgoSprite Foreground;
    public ArgoSprite ForegroundLine;
    public ArgoSprite Frame;
    public int StartWidth;
    private float ForegroundScale;
    private int Width;

    private void Awake()
    {
        // A StartWidth of zero or less leaves the authored sizes untouched.
        if (StartWidth > 0)
        {
            SetWidth(StartWidth);
        }
    }

    public void SetWidth(int width)
    {
        // Stored for GetWidth before the layers are updated.
        Width = width;
        _SetBackgroundWidth(width);
        _SetForegroundWidth(width);
        _SetForegroundLineWidth(width);
        _SetFrameWidth(width);
    }

    public int GetWidth()
    {
        return Width;
    }

    private void _SetBackgroundWidth(int width)
    {
        if (null != Background)
        {
            Background.Width = width;
        }
    }

    private void _SetForegroundWidth(int width)
    {
        if (null != Foreground)
        {
            if (null != Background)
            {
                // Example: Background.Height 100 and DeltaHeigth 14 give a scale of 0.86, so the
                // foreground, set to height 100, appears 86 high.
                ForegroundScale = (float) (Background.Height - DeltaHeigth)/Background.Height;
                Foreground.Height = Background.Height;
            }
            else
            {
                // Without a background, the foreground's existing X scale is reused and applied
                // uniformly.
                ForegroundScale = Foreground.transform.localScale.x;
            }
            Foreground.transform.localScale = new Vector3(ForegroundScale, ForegroundScale, ForegroundScale);
            // Width is divided by the scale so the on-screen width is width minus DeltaWidth. For
            // example, 300 and 22 at scale 0.86 give 278 / 0.86 ≈ 323.
            Foreground.Width = (int) ((width - DeltaWidth)*(1/ForegroundScale));
        }
    }

    private void _SetForegroundLineWidth(int width)
    {
        if (null != ForegroundLine)
        {
            // Uses the line's own X scale, so its on-screen width is also width minus DeltaWidth.
            ForegroundLine.Width =
                (int) ((width - DeltaWidth)*(1/ForegroundLine.transform.localScale.x));
        }
    }

    private void _SetFrameWidth(int width)
    {
        if (null != Frame)
        {
            Frame.Width = width;
        }
    }
}
