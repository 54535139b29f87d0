/// <summary>
/// Eight hand cursor directions: the four sides and the four diagonals.
/// </summary>
public enum HandCursorDirectionType
{
    RIGHT_TOP, RIGHT, RIGHT_BOTTOM, LEFT_TOP, LEFT, LEFT_BOTTOM, TOP, BOTTOM
}
