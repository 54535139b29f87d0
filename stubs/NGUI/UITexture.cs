// Stands in for NGUI's UITexture (NGUI is an Asset Store package that is not here): holds the
// texture; nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField] private Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    /// <summary>
    /// Sizes the widget to the texture's pixels.
    /// </summary>
    public override void MakePixelPerfect()
    {
        if (mTexture == null) return;

        width = mTexture.width;
        height = mTexture.height;
    }
}
