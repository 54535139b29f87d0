/*
 * A prefab-created singleton loads, shows and closes popups. It keeps the loaded popups by type
 * string and the open types in the order they were shown. Public calls start coroutines on the
 * SyncCode singleton and return them, so callers can wait for completion. Showing adds the type,
 * reassigns depths, runs the implementation's preparation, animates the popup and raises lifecycle
 * events; closing runs the matching hooks in reverse. Loading first closes everything, then
 * destroys popups that were not redeclared and instantiates new ones.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using UnityEngine;

public class PopupManager : PrefabSingleton<PopupManager, PopupManager.PopupManagerPrefabPath>
{
	public class PopupManagerPrefabPath : IPrefabPath
	{
		public string GetPrefabPath()
		{
			return "Prefabs/PopupManagerRoot";
		}
	}

	private PopupMover PopupMover;

	private Dictionary<string, Popup> Popups = new Dictionary<string, Popup>();
	private List<string> ActivePopups = new List<string>();

	private GameObject PopupContainer;

	protected override void Init(GameObject root)
	{
		// The container is found by tag, and createPopup parents every new popup under it.
		PopupContainer = GameObject.FindGameObjectWithTag("PopupContainer");
		PopupMover = root.AddComponent<PopupMover>();
	}

	public Coroutine LoadPopups(params PopupDeclaration[] popups)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(loadPopupsCoroutine(popups));
	}
	
	public void UpdatePopup(string popupType, object context)
	{
		// Unknown types are ignored here. GetPopupPanel and MovePopups index the dictionary
		// directly, so an unknown type there throws KeyNotFoundException.
		if (Popups.ContainsKey(popupType))
		{
			Popups[popupType].GetComponent<PopupImplementation>().UpdateData(context);
		}
	}

	public Coroutine ShowPopup(string popupType, object context)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(showPopupCoroutine(popupType, context));
	}

	public Coroutine ClosePopup(string popupType)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(closePopupCoroutine(popupType, null));
	}
	
	public Coroutine ClosePopup(string popupType, Callback callback)
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(closePopupCoroutine(popupType, callback));
	}

	public Coroutine CloseAllPopups()
	{
		return Singleton<SyncCode>.Instance.StartCoroutine(closeAllPopupsCoroutine(null));
	}

	public bool IsPopupActive(string popupName)
	{
		return ActivePopups.Contains(popupName);
	}

	public UIPanel GetPopupPanel(string popupType)
	{
		return Popups[popupType].PopupPanel;
	}

	public void MovePopups(Vector2 deltaPosition, Vector2 speed, params string[] popupsNames)
	{
		// Root panels are collected in argument order, and one move is queued on the PopupMover
		// that Init added.
		List<UIPanel> panels = new List<UIPanel>();
		foreach (var popupName in popupsNames)
		{
			panels.Add(Popups[popupName].PopupPanel);
		}
		PopupMover.AddMoveAction(new PopupMoveAction(panels, deltaPosition, speed));
	}

	public void MovePopups(Vector2 deltaPosition, Vector2 speed, Callback callback, params string[] popupsNames)
	{
		List<UIPanel> panels = new List<UIPanel>();
		foreach (var popupName in popupsNames)
		{
			panels.Add(Popups[popupName].PopupPanel);
		}
		PopupMover.AddMoveAction(new PopupMoveAction(panels, deltaPosition, speed, callback));
	}

	private IEnumerator showPopupCoroutine(string popupType, object context)
	{
		// A null, unloaded or already open type does nothing, and the coroutine simply ends.
		if (popupType != null && Popups.ContainsKey(popupType) && !ActivePopups.Contains(popupType))
		{
			UIAudioPlayer.Instance.PlaySound("SHOW_POPUP");
			PrefabSingleton<HintManager, HintManager.HintManagerPrefabPath>.Instance.HideHint();
			// The type is added before the depth refresh so this popup receives the highest
			// depths.
			ActivePopups.Add(popupType);
			refreshActivePopupsDepth();

			// Data and anchors are applied while the popup is shown. It is then hidden again until
			// OnBeforeShow completes and the animated show starts.
			Popups[popupType].Show();
			
			if (context != null)
			{
				Popups[popupType].GetComponent<PopupImplementation>().UpdateData(context);
			}
			Popups[popupType].RefreshAnchors();
			Popups[popupType].Hide();
			
			yield return Singleton<SyncCode>.Instance.StartCoroutine(
				Popups[popupType].GetComponent<PopupImplementation>().OnBeforeShow()
			);
			
			yield return Popups[popupType].ShowWithAnimation();
			
			// Both events fire only after the show animation has finished.
			GlobalEventManager.Instance.Raise(new PopupLifeCycleEvent(popupType, PopupLifeCycleEventType.ON_UI_INTERACT_STARTED));
			GlobalEventManager.Instance.Raise(new PopupLifeCycleEvent(popupType, PopupLifeCycleEventType.AFTER_SHOW));
		}
	}

	private IEnumerator closePopupCoroutine(string popupType, Callback callback)
	{
		if (popupType != null && Popups.ContainsKey(popupType) && ActivePopups.Contains(popupType))
		{
			// The type is removed at once, so IsPopupActive returns false during the close and a
			// repeated close request is skipped.
			ActivePopups.Remove(popupType);

			PrefabSingleton<HintManager, HintManager.HintManagerPrefabPath>.Instance.HideHint();

			PopupImplementation popupImplementation = Popups[popupType].GetComponent<PopupImplementation>(); 

			yield return Singleton<SyncCode>.Instance.StartCoroutine(
				popupImplementation.OnBeforeClose()
			);

			// Close order: OnBeforeClose, the interact-end event, the hide animation,
			// OnAfterClose, then AFTER_CLOSE.
			GlobalEventManager.Instance.Raise(new PopupLifeCycleEvent(popupType, PopupLifeCycleEventType.ON_UI_INTERACT_END));
			yield return Popups[popupType].HideWithAnimation();
			yield return Singleton<SyncCode>.Instance.StartCoroutine(
				popupImplementation.OnAfterClose()
			);
			
			GlobalEventManager.Instance.Raise(new PopupLifeCycleEvent(popupType, PopupLifeCycleEventType.AFTER_CLOSE));
		}

		// The callback runs even when nothing was closed.
		if (callback != null)
		{
			callback.Invoke();
		}
	}

	private IEnumerator closeAllPopupsCoroutine(Callback callback)
	{
		// The list is copied because each close removes from ActivePopups. Popups close one at a
		// time, each one awaited.
		var activePopups = new List<string>(ActivePopups);
		foreach (var popupType in activePopups)
		{
			yield return ClosePopup(popupType);
		}

		if (callback != null)
		{
			callback.Invoke();
		}

		yield return null;
	}

	private IEnumerator loadPopupsCoroutine(params PopupDeclaration[] popups)
	{
		// Unloading and loading happen only after every open popup has finished closing.
		yield return CloseAllPopups();
		unloadPopups(popups);
		loadPopups(popups);
		yield return null;
	}

	private void unloadPopups(PopupDeclaration[] popups)
	{
		// Despite its name, this set holds the declared types that are already loaded, which are
		// the ones kept.
		HashSet<string> popupsToCreate = new HashSet<string>();
		foreach (var popup in popups)
		{
			if (Popups.ContainsKey(popup.PopupType))
			{
				popupsToCreate.Add(popup.PopupType);
			}
		}

		// The keys are copied because removing from the dictionary while enumerating it would
		// throw.
		ArrayList loadedPopups = new ArrayList(Popups.Keys);
		foreach (string popupType in loadedPopups)
		{
			// Every loaded popup is hidden, including the ones that are kept.
			Popups[popupType].Hide();
			
			if (!popupsToCreate.Contains(popupType))
			{
				Object.DestroyObject(Popups[popupType].gameObject);
				Popups.Remove(popupType);
			}
		}
	}

	private void loadPopups(PopupDeclaration[] popups)
	{
		foreach (var popup in popups)
		{
			// Loaded types are reused, and a failed load is skipped without adding an entry.
			if (!Popups.ContainsKey(popup.PopupType))
			{
				Popup instance = createPopup(popup);
				if (instance != null)
				{
					Popups.Add(popup.PopupType, instance);
				}
				else
				{
					continue;
				}
			}

			Popups[popup.PopupType].PopupPanel.gameObject.SetActive(false);
		}
	}

	private Popup createPopup(PopupDeclaration popupDeclaration)
	{
		// The type string is the Resources path, and a missing prefab yields null.
		GameObject popupPrefab = (GameObject) Resources.Load(popupDeclaration.PopupType);
		if (popupPrefab != null)
		{
			Popup instance = PrefabHelper.Instantiate<Popup>(popupPrefab, PopupContainer, true);
			instance.Init(popupDeclaration);
			return instance;
		}

		return null;
	}

	private void refreshActivePopupsDepth()
	{
		// Depths run upward from 0 in show order. For example, open popups A, with one child
		// panel, and then B, with none, give A's root 0, A's child 1 and B's root 2.
		int index = 0;
		int currentDepth = -1;

		for (; index < ActivePopups.Count; ++index)
		{
			Popups[ActivePopups[index]].PopupPanel.depth = ++currentDepth;
			var childrenPanels = Popups[ActivePopups[index]].GetComponentsInChildren<UIPanel>(true);
			foreach (var childrenPanel in childrenPanels)
			{
				if (Popups[ActivePopups[index]].PopupPanel != childrenPanel)
				{
					childrenPanel.depth = ++currentDepth;
				}
			}
		}

	}
}
