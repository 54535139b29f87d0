using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the popup move actions it is given, all at once, one step a frame, and drops each one when
/// it is complete.
/// </summary>
public class PopupMover : MonoBehaviour
{
    private readonly List<PopupMoveAction> actions = new List<PopupMoveAction>();

    public void AddMoveAction(PopupMoveAction action)
    {
        actions.Add(action);
    }

    private void Update()
    {
        foreach (PopupMoveAction action in actions.ToArray())
        {
            action.Step(Time.deltaTime);
            if (action.IsComplete)
            {
                actions.Remove(action);
            }
        }
    }
}
