/// <summary>
/// Drag axis limits: vertical only, horizontal only, or NONE for no limit.
/// </summary>
public enum DragAndDropDirectionConstraint
{
    ONLY_VERTICAL, ONLY_HORIZONTAL, NONE
}
