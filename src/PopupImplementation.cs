using System.Collections;
using UnityEngine;

/// <summary>
/// The popup's own behaviour, on the root of its prefab beside Popup: PopupManager hands it the
/// context to show and runs its hooks around the show and close animations.
/// </summary>
public abstract class PopupImplementation : MonoBehaviour
{
    public virtual void UpdateData(object context)
    {
    }

    public virtual IEnumerator OnBeforeShow()
    {
        yield break;
    }

    public virtual IEnumerator OnBeforeClose()
    {
        yield break;
    }

    public virtual IEnumerator OnAfterClose()
    {
        yield break;
    }
}
