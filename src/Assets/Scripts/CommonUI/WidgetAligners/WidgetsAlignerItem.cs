/*
 * Describes one widget's box for WidgetsAligner as a local size and pivot offset. In the editor,
 * when not playing, it draws that box as a yellow wire cube.
 */
using UnityEngine;

namespace Assets.Scripts.CommonUI.WidgetAligners
{
    public class WidgetsAlignerItem : MonoBehaviour
    {
        [SerializeField] private Vector3 size;
        [SerializeField] private Vector3 pivot;

        public Vector3 Size
        {
            get { return size; }
        }

        public Vector3 Pivot
        {
            get { return pivot; }
        }

        private void OnDrawGizmos()
        {
            if (!Application.isPlaying)
            {
                Gizmos.color = Color.yellow;
                Gizmos.DrawWireCube(transform.TransformPoint(Pivot), transform.TransformVector(size));
            }
        }

        /// <summary>
        /// Keeps only the axis being aligned along; any other direction value returns the full
        /// size.
        /// </summary>
        public Vector3 GetDirectionSize(AlignDirection dir)
        {
            switch (dir)
            {
                case AlignDirection.Horizontal:
                    return new Vector3(size.x, 0, 0);
                case AlignDirection.Vertical:
                    return new Vector3(0, size.y, 0);
                default:
                    return size;
            }
        }

    }
}
