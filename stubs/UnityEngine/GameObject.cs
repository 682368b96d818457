// Stand-in for Unity's GameObject: components, activation with Unity's lifecycle, Find and SendMessage.
// Unity is the host program and is not rebuilt; this only lets the scripts run outside it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each object's components in add order, its Transform first, and registers every object
	/// with Host so Find can scan them. RefreshActive compares the computed activeInHierarchy with
	/// the cached flag, hands each script RefreshState with whether it went inactive, then always
	/// recurses into children; AddComponent adds required types first and refreshes the new script
	/// only on an already active object. Lookups skip destroyed components, SendMessage works on a
	/// copy so receivers may add or remove components, and DestroyNow deactivates first, then
	/// destroys children, detaches and destroys components.
	/// </summary>
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		bool m_activeInHierarchy;
		Transform m_transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool refresh)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			Host.s_objects.Add(this);
			if (refresh)
			{
				RefreshActive();
			}
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public int layer { get; set; }

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return m_activeSelf && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			m_activeSelf = value;
			RefreshActive();
		}

		/// <summary>
		/// Brings this object and its children to their active state in the hierarchy: Awake and OnEnable
		/// for what became active, OnDisable for what became inactive.
		/// </summary>
		internal void RefreshActive()
		{
			bool active = activeInHierarchy;
			if (active != m_activeInHierarchy)
			{
				m_activeInHierarchy = active;
				foreach (Component c in m_components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
					{
						mb.RefreshState(!active);
					}
				}
			}
			foreach (Transform child in m_transform.m_children.ToArray())
			{
				child.gameObject.RefreshActive();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds the component with those it requires; on an active object it is awoken at once.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type t in new Type[] { require.m_Type0, require.m_Type1, require.m_Type2 })
				{
					if (t != null && GetComponent(t) == null)
					{
						AddComponent(t);
					}
				}
			}
			Component c = AddComponentQuiet(type);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && m_activeInHierarchy)
			{
				mb.RefreshState(false);
			}
			return c;
		}

		internal Component AddComponentQuiet(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			if (c is MonoBehaviour)
			{
				Host.s_behaviours.Add((MonoBehaviour)c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
			{
				if (type.IsInstanceOfType(c) && !c.m_destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> result = new List<T>();
			Collect(result, includeInactive);
			return result.ToArray();
		}

		void Collect<T>(List<T> result, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in m_components)
			{
				if (c is T && !c.m_destroyed)
				{
					result.Add((T)(object)c);
				}
			}
			foreach (Transform child in m_transform.m_children)
			{
				child.gameObject.Collect(result, includeInactive);
			}
		}

		/// <summary>Finds an active object by name, or by a path of names ending at it ("/" first: from a root).</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in Host.s_objects)
			{
				if (!go.m_destroyed && go.activeInHierarchy && Matches(go.transform, parts, parts.Length - 1, name.StartsWith("/")))
				{
					return go;
				}
			}
			return null;
		}

		static bool Matches(Transform t, string[] parts, int i, bool fromRoot)
		{
			if (t == null || t.name != parts[i])
			{
				return false;
			}
			if (i == 0)
			{
				return !fromRoot || t.parent == null;
			}
			return Matches(t.parent, parts, i - 1, fromRoot);
		}

		/// <summary>Calls the named method, with no parameter or with the value, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in m_components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_destroyed)
				{
					MethodInfo method = MonoBehaviour.FindMethod(c.GetType(), methodName, value != null);
					if (method != null)
					{
						received = true;
						MonoBehaviour.Run(method, c, method.GetParameters().Length == 0 ? null : new object[] { value });
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		internal override void DestroyNow()
		{
			if (m_destroyed)
			{
				return;
			}
			m_activeSelf = false;
			RefreshActive();
			foreach (Transform child in m_transform.m_children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			m_transform.AttachTo(null);
			foreach (Component c in m_components.ToArray())
			{
				c.DestroyNow();
			}
			Host.s_objects.Remove(this);
			base.DestroyNow();
		}
	}
}
