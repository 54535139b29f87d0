/*
 * Animates the waiting indicator. Each box rises 15 local units over 0.5 seconds and falls back
 * over 0.5 seconds, one box after another, in an endless loop. Enabling the object resets every
 * box to its resting height and starts the loop again.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.Tween;
using UnityEngine;

public class RequestWaiterController : MonoBehaviour
{
    public List<GameObject> Boxes;

    private List<float> bottomY;
    private List<float> topY;

    /// <summary>
    /// Resting heights are recorded once, before any tween moves the boxes. For example, a box
    /// resting at y 20 gets a top of 35.
    /// </summary>
    private void Awake()
    {
        bottomY = new List<float>();
        topY = new List<float>();

        foreach (var box in Boxes)
        {
            bottomY.Add(box.transform.localPosition.y);
            topY.Add(box.transform.localPosition.y + 15f);
        }
    }

    private void OnEnable()
    {
        // The boxes are reset because the object can be disabled mid-tween with a box raised.
        // Disabling also stops the coroutine, so the loop restarts from rest each time the object
        // is enabled.
        for (int i = 0; i < Boxes.Count; i++)
        {
            var pos = Boxes[i].transform.localPosition;
            pos.y = bottomY[i];
            Boxes[i].transform.localPosition = pos;
        }

        StartCoroutine(animateCoroutine());
    }

    private IEnumerator animateCoroutine()
    {

        while (true)
        {
            for (int i = 0; i < Boxes.Count; i++)
            {
                var box = Boxes[i];

                // The loop ends if a box has been destroyed, checked both before and after its
                // rise.
                if (box == null) yield break;

                var pos = box.transform.localPosition;
                pos.y = topY[i];

                yield return
                    Singleton<SyncCode>.Instance.WaitOperations(
                        TweenPerformer.Instance.MoveTo(box, pos, 0.5f, EaseType.SineInOut, TweenSpace.Local));

                if (box == null) yield break;

                pos = box.transform.localPosition;
                pos.y = bottomY[i];

                yield return
                    Singleton<SyncCode>.Instance.WaitOperations(
                        TweenPerformer.Instance.MoveTo(box, pos, 0.5f, EaseType.SineInOut, TweenSpace.Local));
            }
        }
    }
}
