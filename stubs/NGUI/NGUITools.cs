// Stands in for NGUI's NGUITools (NGUI is an Asset Store package that is not here): the helpers the
// game calls.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// True when the object exists and it and all its parents are active.
    /// </summary>
    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }
}
