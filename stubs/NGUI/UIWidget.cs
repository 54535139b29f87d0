// Stands in for NGUI's UIWidget (NGUI is an Asset Store package that is not here): holds colour,
// size, depth and pivot. Nothing is drawn. Width and height never go below minWidth and minHeight.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    /// <summary>
    /// When set, a BoxCollider on the widget follows every change of its size.
    /// </summary>
    public bool autoResizeBoxCollider = false;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public virtual int minWidth { get { return 2; } }

    public virtual int minHeight { get { return 2; } }

    public int width
    {
        get { return mWidth; }
        set
        {
            mWidth = Mathf.Max(value, minWidth);
            if (autoResizeBoxCollider) ResizeCollider();
        }
    }

    public int height
    {
        get { return mHeight; }
        set
        {
            mHeight = Mathf.Max(value, minHeight);
            if (autoResizeBoxCollider) ResizeCollider();
        }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>
    /// Where the pivot sits inside the rectangle: x 0 left to 1 right, y 0 bottom to 1 top.
    /// </summary>
    public Vector2 pivotOffset
    {
        get
        {
            float x = (mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft) ? 0f
                    : (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? 1f : 0.5f;
            float y = (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) ? 0f
                    : (mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight) ? 1f : 0.5f;
            return new Vector2(x, y);
        }
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * mWidth;
            float y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    /// <summary>
    /// Fits the BoxCollider on this object, if any, to the widget's rectangle.
    /// </summary>
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;

        Vector3[] corners = localCorners;
        box.center = (corners[0] + corners[2]) * 0.5f;
        box.size = new Vector3(mWidth, mHeight, box.size.z);
    }

    /// <summary>
    /// Nothing is drawn, so there is nothing to refresh.
    /// </summary>
    public void Invalidate(bool includeChildren)
    {
    }

    public virtual void MakePixelPerfect()
    {
    }
}
