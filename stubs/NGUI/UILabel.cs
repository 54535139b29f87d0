// Stands in for NGUI's UILabel (NGUI is an Asset Store package that is not here): holds the text;
// nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] private string mText = "";

    /// <summary>
    /// Null is stored as the empty string.
    /// </summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}
