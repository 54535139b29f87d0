// Stands in for the Unity engine: Component and Behaviour.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject == null ? null : m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject == null ? base.name : m_GameObject.name; }
			set
			{
				if (m_GameObject == null)
					base.name = value;
				else
					m_GameObject.name = value;
			}
		}

		public bool CompareTag(string tag)
		{
			return m_GameObject.CompareTag(tag);
		}

		public T GetComponent<T>()
		{
			return m_GameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return m_GameObject.GetComponents<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return m_GameObject.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		internal virtual void MarkDestroyed()
		{
			m_Destroyed = true;
		}

		// Destroying one component: OnDisable and OnDestroy run, then it leaves its object.
		internal override void DestroyNow()
		{
			if (m_Destroyed)
				return;
			if (this is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			MonoBehaviour mb = this as MonoBehaviour;
			if (mb != null)
			{
				mb.EngineDeactivate(true);
				if (mb.m_Awoken)
					Messages.Call(mb, "OnDestroy");
			}
			MarkDestroyed();
			if (m_GameObject != null)
				m_GameObject.m_Components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				EnabledChanged();
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy && !m_Destroyed; }
		}

		internal virtual void EnabledChanged()
		{
		}
	}
}
