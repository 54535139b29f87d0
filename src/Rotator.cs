/*
 * Rotates its transform from drag offsets delivered by an InertialMotor, registering itself as the
 * motor's Moveable on Awake.
 */
using Carousel;
using UnityEngine;

public class Rotator : MonoBehaviour, IMoveable
{
    [SerializeField]
    private InertialMotor motor;
    [SerializeField]
    private Transform containerTransform;

    void Awake()
    {
        if (motor)
        {
            motor.Moveable = this;
        }
    }

    public Transform ContainerTransform { get { return containerTransform ?? transform; } }

    public void MoveAbsolute(Vector3 offset)
    {
        // The axis is perpendicular to the offset and the view direction, and the offset length is
        // used as degrees; an offset of (10,0,0) turns 10 degrees about (0,-10,0).
        var dir = Vector3.Cross(offset, Vector3.forward);
        var angle = offset.magnitude;
        transform.rotation = Quaternion.AngleAxis(angle, dir) * transform.rotation;
    }
}
