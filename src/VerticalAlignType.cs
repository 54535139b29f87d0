/// <summary>
/// Vertical alignment modes: None is -1, and Bottom through Fixed run from 0 to 3.
/// </summary>
public enum VerticalAlignType
{
    None = -1,
    Bottom = 0,
    Center = 1,
    Top = 2,
    Fixed = 3
}
