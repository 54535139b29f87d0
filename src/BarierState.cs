/// <summary>
/// Barier side: Undefined is 0, and Left and Right equal BarierMoveDirection's 1 and 2.
/// </summary>
public enum BarierState
{
    Undefined = 0,

    Left = 1,
    Right = 2
}
