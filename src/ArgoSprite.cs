using UnityEngine;

/// <summary>
/// Sprite widget addressed by atlas name (a key of the ArgoAtlases config) and sprite name, with
/// the NGUI sprite's colour, fill and size under the framework's names.
/// </summary>
public class ArgoSprite : UISprite
{
    [SerializeField] private string atlasName;

    public string Atlas
    {
        get { return atlasName; }
        set { atlasName = value; }
    }

    public string SpriteName
    {
        get { return spriteName; }
        set { spriteName = value; }
    }

    public Color Color
    {
        get { return color; }
        set { color = value; }
    }

    public float FillAmount
    {
        get { return fillAmount; }
        set { fillAmount = value; }
    }

    public int Width
    {
        get { return width; }
        set { width = value; }
    }

    public int Height
    {
        get { return height; }
        set { height = value; }
    }
}
