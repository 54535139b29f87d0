// Stands in for the Unity engine: ScriptableObject.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		internal bool m_Awoken;

		public ScriptableObject()
		{
			EngineHost.Register(this);
		}

		internal void Wake()
		{
			if (m_Awoken)
				return;
			m_Awoken = true;
			Messages.Call(this, "Awake");
			Messages.Call(this, "OnEnable");
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed)
				return;
			if (m_Awoken)
			{
				Messages.Call(this, "OnDisable");
				Messages.Call(this, "OnDestroy");
			}
			m_Destroyed = true;
			EngineHost.Unregister(this);
		}
	}
}
