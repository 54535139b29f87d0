/// <summary>
/// Gate move directions. Values 1 and 2 equal BarierState's Left and Right.
/// </summary>
public enum BarierMoveDirection
{
    Left = 1,
    Right = 2
}
