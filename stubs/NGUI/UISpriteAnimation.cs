// Stands in for NGUI's UISpriteAnimation (NGUI is an Asset Store package that is not here): holds
// the prefix of the frame sprites and the current frame; no frames are played.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] private string mPrefix = "";
    [SerializeField] private int mIndex = 0;

    public string namePrefix
    {
        get { return mPrefix; }
        set { mPrefix = value; }
    }

    public int frameIndex
    {
        get { return mIndex; }
        set { mIndex = value; }
    }
}
