/// <summary>
/// Horizontal alignment. None is -1, then Left, Center, Right and Fixed run from 0 to 3.
/// </summary>
public enum HorizontalAlignType
{
    None = -1,
    Left = 0, 
    Center = 1, 
    Right = 2, 
    Fixed = 3
}
