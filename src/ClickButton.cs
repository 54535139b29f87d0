/*
 * Relays the click message to a serialized ButtonClickedEvent so click handlers can be wired in
 * the inspector.
 */
using Assets.DravonexFramework.Scripts.Core.ConstantsContainers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class ClickButton : MonoBehaviour
{
    /// <summary>
    /// FormerlySerializedAs keeps listeners saved under the name onClick loading into m_OnClick.
    /// </summary>
    [FormerlySerializedAs("onClick")]
    [SerializeField]
    private Button.ButtonClickedEvent m_OnClick = new Button.ButtonClickedEvent();

    public Button.ButtonClickedEvent onClick
    {
        get { return this.m_OnClick; }
        set { this.m_OnClick = value; }
    }

    protected virtual void OnClick()
    {
        // Clicks are dropped while the component is disabled or its object is inactive in the
        // hierarchy.
        if (!enabled || !gameObject.activeInHierarchy)
        {
            return;
        }

        m_OnClick.Invoke();
    }
}
