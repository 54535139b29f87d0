/*
 * A close button calls PopupManager to close the popup type given through SetPopupType when it is
 * clicked, unless isLocked is set.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using UnityEngine;

public class PopupCloseButton : MonoBehaviour
{
	private string PopupType;
	public bool isLocked;

	void Awake()
	{
		gameObject.AddComponent<TapableWidget>();
	}

	void OnClick()
	{
		if (!isLocked)
		{
			PopupManager.Instance.ClosePopup(PopupType);
		}
	}

	public void SetPopupType(string name)
	{
		PopupType = name;
	}
	
	public string GetPopupType()
	{
		return PopupType;
	}
}
