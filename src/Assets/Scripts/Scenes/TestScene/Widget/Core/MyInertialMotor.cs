using UnityEngine;

namespace Assets.Scripts.Scenes.TestScene.Widget.Core
{
    /// <summary>
    /// The game's variant of Carousel.InertialMotor, driven by MyInertialMotorCollider: each drag
    /// moves the Target (an IMotorMoveable) by the current touch's delta, and after release the
    /// last step carries on and dies away, then the target is told it stopped moving.
    /// </summary>
    public class MyInertialMotor : MonoBehaviour
    {
        /// <summary>
        /// How fast the momentum dies away, per second.
        /// </summary>
        public float MomentumDamping = 9f;

        /// <summary>
        /// Component implementing IMotorMoveable.
        /// </summary>
        public MonoBehaviour Target;

        private bool dragging;
        private bool coasting;
        private Vector3 momentum = Vector3.zero;

        private IMotorMoveable Moveable
        {
            get { return Target as IMotorMoveable; }
        }

        public void Press(bool pressed)
        {
            if (pressed)
            {
                momentum = Vector3.zero;
                coasting = false;
                return;
            }

            if (!dragging)
            {
                return;
            }

            dragging = false;
            coasting = true;
            if (Moveable != null)
            {
                Moveable.OnDragFinished();
            }
        }

        public void Drag()
        {
            if (Moveable == null || UICamera.currentTouch == null)
            {
                return;
            }

            if (!dragging)
            {
                dragging = true;
                Moveable.OnDragStarted();
            }

            Vector2 delta = UICamera.currentTouch.delta;
            momentum = new Vector3(delta.x, delta.y, 0f);
            Moveable.MoveAbsolute(momentum);
        }

        private void Update()
        {
            if (!coasting || Moveable == null)
            {
                return;
            }

            momentum *= Mathf.Clamp01(1f - MomentumDamping * Time.deltaTime);
            if (momentum.sqrMagnitude < 0.0001f)
            {
                momentum = Vector3.zero;
                coasting = false;
                Moveable.OnStoppedMoving();
                return;
            }

            Moveable.MoveAbsolute(momentum);
            Moveable.OnMomentumMove();
        }
    }
}
