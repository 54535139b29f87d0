/// <summary>
/// Drag-and-drop lifecycle stages, before and after both drag and drop.
/// </summary>
public enum DragAndDropLifeCycleEventType
{
    ON_BEFORE_DRAG, ON_AFTER_DRAG, ON_BEFORE_DROP, ON_AFTER_DROP
}
