// Stands in for NGUI's UISlider (NGUI is an Asset Store package that is not here): holds the value,
// kept in 0..1; nothing is drawn.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    [SerializeField] private float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
