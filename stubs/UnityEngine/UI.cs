// Stands in for the Unity engine: UnityEngine.EventSystems.UIBehaviour and UnityEngine.UI.Button.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Button : UIBehaviour
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}
	}
}
