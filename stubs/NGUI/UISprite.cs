// Stands in for NGUI's UISprite (NGUI is an Asset Store package that is not here): holds the sprite
// name and fill amount; nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] private string mSpriteName;
    [SerializeField] private float mFillAmount = 1f;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = value; }
    }
}
