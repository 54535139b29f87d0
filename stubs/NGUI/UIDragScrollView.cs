// Stands in for NGUI's UIDragScrollView (NGUI is an Asset Store package that is not here): names
// the scroll view that drags on this object would scroll.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
