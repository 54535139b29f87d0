using UnityEngine;

/// <summary>
/// Places the Target widget inside the Container widget, both children of the same parent: to the
/// container's left edge, centre or right edge and to its bottom, centre or top, plus Offset.
/// An axis set to None or Fixed keeps its current position.
/// </summary>
public class AlignController : MonoBehaviour
{
    public UIWidget Container;
    public UIWidget Target;

    public HorizontalAlignType Horizontal = HorizontalAlignType.Center;
    public VerticalAlignType Vertical = VerticalAlignType.Center;

    public Vector2 Offset;

    public void Align()
    {
        if (Container == null || Target == null)
        {
            return;
        }

        Vector3[] corners = Container.localCorners;
        Vector3 origin = Container.transform.localPosition;
        float left = origin.x + corners[0].x;
        float right = origin.x + corners[2].x;
        float bottom = origin.y + corners[0].y;
        float top = origin.y + corners[2].y;

        Vector2 pivot = Target.pivotOffset;
        Vector3 position = Target.transform.localPosition;

        switch (Horizontal)
        {
            case HorizontalAlignType.Left:
                position.x = left + Target.width * pivot.x + Offset.x;
                break;
            case HorizontalAlignType.Center:
                position.x = (left + right) / 2f + Target.width * (pivot.x - 0.5f) + Offset.x;
                break;
            case HorizontalAlignType.Right:
                position.x = right - Target.width * (1f - pivot.x) + Offset.x;
                break;
        }

        switch (Vertical)
        {
            case VerticalAlignType.Bottom:
                position.y = bottom + Target.height * pivot.y + Offset.y;
                break;
            case VerticalAlignType.Center:
                position.y = (bottom + top) / 2f + Target.height * (pivot.y - 0.5f) + Offset.y;
                break;
            case VerticalAlignType.Top:
                position.y = top - Target.height * (1f - pivot.y) + Offset.y;
                break;
        }

        Target.transform.localPosition = position;
    }
}
