// Stands in for NGUI's UIPanel (NGUI is an Asset Store package that is not here): holds alpha
// (kept in 0..1), depth and clip offset; nothing is drawn or clipped.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] private float mAlpha = 1f;
    [SerializeField] private int mDepth = 0;
    [SerializeField] private Vector2 mClipOffset = Vector2.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>
    /// A panel without clipping covers the screen, centred on the panel.
    /// </summary>
    public override Vector3[] localCorners
    {
        get
        {
            float x = Screen.width * 0.5f;
            float y = Screen.height * 0.5f;
            return new Vector3[] { new Vector3(-x, -y, 0f), new Vector3(-x, y, 0f), new Vector3(x, y, 0f), new Vector3(x, -y, 0f) };
        }
    }
}
