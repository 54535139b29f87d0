using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using UnityEngine;

/// <summary>
/// Moves panels by deltaPosition, each axis at its own speed in units per second; the callback,
/// if any, runs once the whole distance is covered.
/// </summary>
public class PopupMoveAction
{
    private readonly List<UIPanel> panels;
    private readonly Vector2 speed;
    private readonly Callback callback;

    private Vector2 remaining;

    public PopupMoveAction(List<UIPanel> panels, Vector2 deltaPosition, Vector2 speed)
        : this(panels, deltaPosition, speed, null)
    {
    }

    public PopupMoveAction(List<UIPanel> panels, Vector2 deltaPosition, Vector2 speed, Callback callback)
    {
        this.panels = panels;
        this.remaining = deltaPosition;
        this.speed = speed;
        this.callback = callback;
    }

    public bool IsComplete
    {
        get { return remaining == Vector2.zero; }
    }

    /// <summary>
    /// Moves by what the speeds allow in deltaTime, never past the target; an axis with no speed
    /// jumps at once.
    /// </summary>
    public void Step(float deltaTime)
    {
        Vector2 step = new Vector2(stepAxis(remaining.x, speed.x, deltaTime), stepAxis(remaining.y, speed.y, deltaTime));
        remaining -= step;

        foreach (UIPanel panel in panels)
        {
            if (panel != null)
            {
                panel.transform.localPosition += new Vector3(step.x, step.y, 0f);
            }
        }

        if (IsComplete && callback != null)
        {
            callback.Invoke();
        }
    }

    private static float stepAxis(float left, float axisSpeed, float deltaTime)
    {
        float max = Mathf.Abs(axisSpeed) * deltaTime;
        if (axisSpeed == 0f || Mathf.Abs(left) <= max)
        {
            return left;
        }

        return Mathf.Sign(left) * max;
    }
}
