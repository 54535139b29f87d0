/*
 * Smooths device tilt readings with a 15-slot ring buffer and reports them relative to a stored
 * baseline. Update must be called once per frame to push Input.acceleration into the buffer, and
 * GetAvgAcceleration returns the mean of that buffer minus the baseline. SetDefault and
 * SaveCurrentAsDefault replace the baseline and refill every slot with it, so the average restarts
 * from the baseline. Without an accelerometer, both getters instead return a tilt built up from
 * the W, A, S and D keys.
 */
using UnityEngine;

public class AccelerometerHelper
{
    private const float KeyboardAccelValue = 0.01f;

    /// <summary>
    /// Number of samples in the moving average, and therefore the length of the ring buffer.
    /// </summary>
    private const int AvarageCoef = 15;

    private Vector3 avgAcceleration;
    /// <summary>
    /// Index of the most recent sample; it is incremented before writing, so the first sample after
    /// construction lands in slot 1.
    /// </summary>
    private int counter;
    private readonly Vector3[] lastAccelerations;

    private Vector3 defaultValue = Vector3.zero;

    /// <summary>
    /// Keyboard tilt built up so far; it carries over between calls, so a held key ramps the value
    /// by 0.01 per call.
    /// </summary>
    private Vector3 prevFakeValue = Vector3.zero;

    public AccelerometerHelper()
    {
        lastAccelerations = new Vector3[AvarageCoef];
        SetAvgToDefault();
    }

    private void SetAvgToDefault()
    {
        for (var i = 0; i < lastAccelerations.Length; i++)
        {
            lastAccelerations[i] = defaultValue;
        }
        avgAcceleration = defaultValue;
    }

    public void Update()
    {
        counter++;
        // Wraps the index back to 0 after slot 14.
        counter = counter%lastAccelerations.Length;
        lastAccelerations[counter] = Input.acceleration;
        var xaa = 0f;
        var yaa = 0f;
        var zaa = 0f;

        for (var i = 0; i < lastAccelerations.Length; i++)
        {
            xaa += lastAccelerations[i].x;
            yaa += lastAccelerations[i].y;
            zaa += lastAccelerations[i].z;
        }
        // Slots that have not been overwritten still hold the baseline, so a single reading of y =
        // 0.3 over a zero baseline averages to 0.02.
        avgAcceleration = new Vector3(xaa, yaa, zaa)/lastAccelerations.Length;
    }

    public void SaveCurrentAsDefault()
    {
        defaultValue = Input.acceleration;
        SetAvgToDefault();
    }

    public void SetDefault(Vector3 defaultVal)
    {
        defaultValue = defaultVal;
        SetAvgToDefault();
    }

    public Vector3 GetPureAcceleration()
    {
        if (SystemInfo.supportsAccelerometer)
            return Input.acceleration - defaultValue;
        return GetFakeAcceleration();
    }

    public Vector3 GetAvgAcceleration()
    {
        if (SystemInfo.supportsAccelerometer)
            return avgAcceleration - defaultValue;
        return GetFakeAcceleration();
    }

    private Vector3 GetFakeAcceleration()
    {
        // A takes precedence over D, and S over W, when both keys are held; z is always 0.
        var res =
            new Vector3(
                Input.GetKey(KeyCode.A) ? -KeyboardAccelValue : (Input.GetKey(KeyCode.D) ? KeyboardAccelValue : 0),
                Input.GetKey(KeyCode.S) ? -KeyboardAccelValue : (Input.GetKey(KeyCode.W) ? KeyboardAccelValue : 0)
                );

        // Each call adds to the stored value, so calling both getters in one frame advances it
        // twice; holding D for 100 calls reaches 1 and then stays clamped.
        prevFakeValue = new Vector3(Mathf.Clamp(res.x + prevFakeValue.x, -1, 1),
            Mathf.Clamp(res.y + prevFakeValue.y, -1, 1), 0);
        return prevFakeValue;
    }
}
