/// <summary>
/// Scroll bar orientations, horizontal or vertical, with names spelled as they stand.
/// </summary>
public enum ScrollBarWidgetOrientation
{
    HIRIZONTAL,
    VERTICAL
}
