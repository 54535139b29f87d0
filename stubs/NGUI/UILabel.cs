// Stands in for NGUI's UILabel (NGUI is an Asset Store package that is not here): holds the text;
// nothing is drawn. The printed size is measured as if every character were a square cell of
// fontSize units, one line per line of text.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] private string mText = "";
    [SerializeField] private int mFontSize = 16;

    /// <summary>
    /// Null is stored as the empty string.
    /// </summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// <summary>
    /// Width of the longest line and height of all lines; zero for empty text. "ab\nc" at
    /// fontSize 16 prints 32 by 32.
    /// </summary>
    public Vector2 printedSize
    {
        get
        {
            if (mText.Length == 0) return Vector2.zero;

            string[] lines = mText.Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Mathf.Max(longest, line.Length);
            }
            return new Vector2(longest * mFontSize, lines.Length * mFontSize);
        }
    }
}
