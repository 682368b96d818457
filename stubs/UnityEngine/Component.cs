// Stand-in for Unity's Component and Behaviour: the script's link to its GameObject.
// Unity is the host program and is not rebuilt; this only lets the scripts run outside it.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Lookups and SendMessage pass straight to the owning GameObject; DestroyNow takes the
	/// component out of that object's list once, and Behaviour.enabled calls OnEnabledChanged only
	/// on a real change.
	/// </summary>
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject.transform; }
		}

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return m_gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return m_gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return m_gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			m_gameObject.SendMessage(methodName, value, options);
		}

		internal override void DestroyNow()
		{
			if (!m_destroyed)
			{
				m_gameObject.m_components.Remove(this);
				base.DestroyNow();
			}
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					OnEnabledChanged();
				}
			}
		}

		internal virtual void OnEnabledChanged()
		{
		}
	}
}
