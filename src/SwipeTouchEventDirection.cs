/// <summary>
/// Swipe directions, plus OTHER and NONE members.
/// </summary>
public enum SwipeTouchEventDirection
{
    UP, DOWN, LEFT, RIGHT, OTHER, NONE
}
