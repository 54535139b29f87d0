/*
 * Lays out the active WidgetsAlignerItem entries edge to edge along one axis, with padding between
 * them. It then shifts its own transform so the row or column is centred on its origin, plus
 * offset. Align has to be called explicitly, because Update does nothing, even in edit mode.
 */
using System.Collections.Generic;
using Assets.Scripts.CommonUI.WidgetAligners;
using UnityEngine;

namespace Assets.Scripts.CommonUI
{
    [ExecuteInEditMode]
    public class WidgetsAligner : MonoBehaviour
    {
        [SerializeField] private Vector3 offset;
        [SerializeField] private Vector3 padding;
        [SerializeField] private List<WidgetsAlignerItem> widgets;
        
        [SerializeField] private AlignDirection direction = AlignDirection.Horizontal;
        
        void Update()
        {
        }

        public void Align()
        {
            if (widgets == null) return;
            
            List<WidgetsAlignerItem> validWidgets = new List<WidgetsAlignerItem>();

            foreach (var widget in widgets)
            {
                // Entries whose own active flag is off are skipped and take up no space.
                if (widget.gameObject.activeSelf)
                {
                    validWidgets.Add(widget);
                }
            }

            Vector3 position = Vector3.zero;
            Vector3 size = Vector3.zero;

            for (int i = 0; i < validWidgets.Count; i++)
            {
                var widgetSize = validWidgets[i].GetDirectionSize(direction);
                // Padding goes only between widgets, not after the last one.
                var widgetPadding = (i < validWidgets.Count - 1) ? padding : Vector3.zero;

                // Advancing half the size before placing and half after puts each centre at the
                // running position; for example, widths 100 and 50 with padding 10 put the centres
                // at 50 and 135.
                position += widgetSize / 2f; 
                validWidgets[i].transform.localPosition = position + validWidgets[i].Pivot;
                position += widgetSize / 2f + widgetPadding;

                // Accumulates full sizes; only the aligned axis is used below, giving 160 in the
                // example above.
                size += validWidgets[i].Size + widgetPadding;
            }

            // Vertical layouts centre on y, and every other direction centres on x; in the
            // example, x becomes -80.
            transform.localPosition = direction == AlignDirection.Vertical ? new Vector3(transform.localPosition.x, -size.y / 2f, transform.localPosition.z) : new Vector3(-size.x / 2, transform.localPosition.y, transform.localPosition.z);
            transform.localPosition += offset;
        }
    }
}
