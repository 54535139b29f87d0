// Stands in for the Unity engine: GameObject with its components, activation and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		// Prefab templates (EngineHost.RegisterPrefab / NewPrefab) stay out of the scene.
		internal bool m_IsTemplate;
		// Set while Instantiate builds a copy, so nothing wakes before the copy is whole.
		internal bool m_Loading;
		internal bool m_DontDestroyOnLoad;
		internal int m_SceneHandle;
		Transform m_Transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			m_SceneHandle = UnityEngine.SceneManagement.SceneManager.ActiveSceneHandle;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			EngineHost.Register(this);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// Any integer is kept here, whereas Unity accepts only layers 0 to 31 and logs an error
		/// for any other value.
		/// </summary>
		public int layer { get; set; }

		/// <summary>
		/// Any string is kept here, including tags the project never defined, whereas Unity throws
		/// when an undefined tag is assigned.
		/// </summary>
		public string tag { get; set; }

		public bool isStatic { get; set; }

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		// Active itself and all its parents, ignoring whether the root is a template.
		internal bool ActiveChain
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
					if (!t.m_GameObject.m_ActiveSelf)
						return false;
				return true;
			}
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed)
					return false;
				Transform t = m_Transform;
				while (true)
				{
					GameObject g = t.m_GameObject;
					if (!g.m_ActiveSelf)
						return false;
					if (t.m_Parent == null)
						return !g.m_IsTemplate && !g.m_Loading;
					t = t.m_Parent;
				}
			}
		}

		internal bool InTemplate
		{
			get
			{
				GameObject root = m_Transform.root.m_GameObject;
				return root.m_IsTemplate || root.m_Loading;
			}
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value)
				return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now)
				ActivationChanged(now);
		}

		internal void ActivationChanged(bool nowActive)
		{
			foreach (GameObject go in Hierarchy())
			{
				if (go.m_Destroyed || go.activeInHierarchy != nowActive)
					continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_Destroyed)
						continue;
					if (nowActive)
						mb.EngineActivate();
					else
						mb.EngineDeactivate(true);
				}
			}
		}

		// This object and every descendant, parents before children.
		internal List<GameObject> Hierarchy()
		{
			List<GameObject> list = new List<GameObject>();
			CollectHierarchy(list);
			return list;
		}

		void CollectHierarchy(List<GameObject> list)
		{
			list.Add(this);
			foreach (Transform child in m_Transform.m_Children.ToArray())
				child.m_GameObject.CollectHierarchy(list);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Awake runs at once (then OnEnable) when the object is active in the hierarchy.
		public Component AddComponent(Type componentType)
		{
			Component c = AddComponentInternal(componentType);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy)
				mb.EngineActivate();
			return c;
		}

		internal Component AddComponentInternal(Type componentType)
		{
			if (componentType == typeof(Transform) || componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
				throw new ArgumentException("Can't add component of type " + componentType + " to " + name);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour)
				EngineHost.Register((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			GetComponents(list);
			return list.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T)
					results.Add((T)(object)c);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			GetComponentsInChildren(includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			foreach (GameObject go in Hierarchy())
			{
				if (!includeInactive && !go.ActiveChain)
					continue;
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && c is T)
						results.Add((T)(object)c);
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// Calls the named method (private ones too, with no argument or one) on every
		// MonoBehaviour of this object.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Deliver(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Unity sends no messages to inactive objects, but this stub delivers to every script of
		/// an object that is not destroyed, active or not. Only a destroyed object receives
		/// nothing, and with RequireReceiver that logs the no-receiver error.
		/// </summary>
		bool Deliver(string methodName, object value)
		{
			if (m_Destroyed)
				return false;
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed)
					continue;
				MethodInfo m = Messages.FindWithArgument(c.GetType(), methodName, value);
				if (m == null)
					continue;
				received = true;
				Messages.Invoke(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			return received;
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed)
				return;
			List<GameObject> all = Hierarchy();
			if (activeInHierarchy)
				ActivationChanged(false);
			foreach (GameObject go in all)
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_Destroyed && mb.m_Awoken)
						Messages.Call(mb, "OnDestroy");
				}
			if (m_Transform.m_Parent != null)
				m_Transform.m_Parent.m_Children.Remove(m_Transform);
			m_Transform.m_Parent = null;
			foreach (GameObject go in all)
			{
				foreach (Component c in go.m_Components)
					c.MarkDestroyed();
				go.m_Destroyed = true;
				EngineHost.Unregister(go);
			}
		}

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject go in EngineHost.LiveGameObjects())
				{
					if (go.m_Transform.m_Parent != null || go.name != rootName || !go.activeInHierarchy)
						continue;
					if (slash < 0)
						return go;
					Transform found = go.m_Transform.Find(path.Substring(slash + 1));
					if (found != null && found.gameObject.activeInHierarchy)
						return found.gameObject;
				}
				return null;
			}
			foreach (GameObject go in EngineHost.LiveGameObjects())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EngineHost.LiveGameObjects())
				if (go.tag == tag && go.activeInHierarchy)
					list.Add(go);
			return list.ToArray();
		}
	}
}
