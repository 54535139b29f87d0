/// <summary>
/// Depth alignment. None is -1, the same as HorizontalAlignType.None, and Fixed is 0.
/// </summary>
public enum DepthAlignType
{
    None = -1,
    Fixed = 0
}
