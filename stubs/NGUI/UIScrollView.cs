// Stands in for NGUI's UIScrollView (NGUI is an Asset Store package that is not here): the panel
// that drags scroll. Nothing is moved.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}
