// Stands in for InertialMotor of the NGUI carousel scripts pack (namespace Carousel, not here).
// Drags that UICamera sends to its object move Moveable; after release the last drag step carries
// on and dies away over the following frames.
using System;
using UnityEngine;

namespace Carousel
{
    public class InertialMotor : MonoBehaviour
    {
        /// <summary>
        /// How fast the momentum dies away, per second.
        /// </summary>
        public float momentumDamping = 9f;

        public IMoveable Moveable { get; set; }

        public event Action OnDragStarted;
        public event Action OnMomentumMove;

        public bool IsDragging { get; private set; }

        private Vector3 momentum = Vector3.zero;

        private void OnPress(bool pressed)
        {
            if (pressed)
            {
                momentum = Vector3.zero;
            }
            IsDragging = false;
        }

        private void OnDrag(Vector2 delta)
        {
            if (!IsDragging)
            {
                IsDragging = true;
                if (OnDragStarted != null) OnDragStarted();
            }

            momentum = new Vector3(delta.x, delta.y, 0f);
            if (Moveable != null) Moveable.MoveAbsolute(momentum);
        }

        private void Update()
        {
            if (IsDragging || momentum == Vector3.zero) return;

            momentum *= Mathf.Clamp01(1f - momentumDamping * Time.deltaTime);
            if (momentum.sqrMagnitude < 0.0001f)
            {
                momentum = Vector3.zero;
                return;
            }

            if (Moveable != null) Moveable.MoveAbsolute(momentum);
            if (OnMomentumMove != null) OnMomentumMove();
        }
    }
}
