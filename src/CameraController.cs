/*
 * Places the camera in Start at a depth derived from the height of rectToAdjust and the field of
 * view. Each Update it swings the camera around the origin by the change in the negated
 * accelerometer y value. The offset is clamped to plus or minus maxOffset and is applied only when
 * it differs from the last applied value by more than 0.03.
 */
using System;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    [SerializeField]
    private Camera _camera;
    private readonly AccelerometerHelper accelerometer = new AccelerometerHelper();

    private float currentOffset;
    private float height;
    [SerializeField]
    private float maxOffset;
    [SerializeField]
    private UIRect rectToAdjust;
    private float width;
    private float z;

    private void Start()
    {
        currentOffset = 0;
        accelerometer.SetDefault(Vector3.zero);
        height = rectToAdjust.localCorners[1].y - rectToAdjust.localCorners[0].y;
        width = rectToAdjust.localCorners[2].x - rectToAdjust.localCorners[0].x;

        // Example: a height of 640 with a 60° field of view gives z ≈ -2*640/1.732 ≈ -739.
        z = -height * 2 / Mathf.Tan(_camera.fieldOfView * Mathf.Deg2Rad);
        _camera.transform.localPosition = new Vector3(0, 0, z);
    }

    private void Update()
    {
        accelerometer.Update();
        var offset = -accelerometer.GetPureAcceleration().y;

        if (offset > maxOffset)
            offset = maxOffset;
        if (offset < -maxOffset)
            offset = -maxOffset;
        // The change is measured against the last applied offset, not the previous frame, so slow
        // drift builds up until it crosses the threshold.
        var offsetChange = offset - currentOffset;

        if (Math.Abs(offsetChange) > 0.03f)
        {
            currentOffset = offset;
            // Rotates 90 degrees per unit of change; for example, a change of 0.1 turns the camera
            // 9°.
            var targetAngle = offsetChange * 90f;

            var actualAngle = 90f - Math.Abs(currentOffset);
            var teta = height / 2 * Mathf.Cos(actualAngle * Mathf.Deg2Rad);

            _camera.transform.RotateAround(Vector3.zero, Vector3.left, targetAngle);
            var k = -_camera.transform.localPosition.normalized;
            // Rescales the position along its own direction to the base depth z plus teta.
            _camera.transform.localPosition = k * (z + teta);
        }
    }
}
