/*
 * Sets a label's text and grows the background sprite's height to the printed text plus the top
 * and bottom padding.
 */
using UnityEngine;

public class HorizontalTextBox : MonoBehaviour
{
    public ArgoSprite Background;

    public UILabel Text;

    public int TopOffset = 3;

    public int BottomOffset = 5;

    public void SetText(string text)
    {
        Text.text = text;
        Background.Height = GetHeight();
    }

    public string GetText()
    {
        return Text.text;
    }

    public int GetHeight()
    {
        // Example: a printed height of 40.6 truncates to 40, and adding 3 and 5 gives 48.
        return (int)Text.printedSize.y + TopOffset + BottomOffset;
    }
}
