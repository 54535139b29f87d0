// Stands in for NGUI's UIRoot (NGUI is an Asset Store package that is not here): the top of the UI
// hierarchy. Nothing is scaled.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}
