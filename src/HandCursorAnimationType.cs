/// <summary>
/// Hand cursor animation kinds: NONE, CLICK or DRAG_AND_DROP.
/// </summary>
public enum HandCursorAnimationType
{
    NONE, CLICK, DRAG_AND_DROP
}
