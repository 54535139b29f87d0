/*
 * Forwards NGUI press and drag messages to the assigned motor, but only while the motor is set,
 * this component is enabled and the object is active. The drag delta is not passed on.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.TestScene.Widget.Core
{
    public class MyInertialMotorCollider : MonoBehaviour
    {
        public MyInertialMotor InertialMotor;

        private void OnPress(bool pressed)
        {
            if (InertialMotor && enabled && NGUITools.GetActive(gameObject))
                InertialMotor.Press(pressed);
        }

        private void OnDrag(Vector2 delta)
        {
            if (InertialMotor && enabled && NGUITools.GetActive(gameObject))
                InertialMotor.Drag();
        }
    }
}
