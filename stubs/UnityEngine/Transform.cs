// Stand-in for Unity's Transform: the hierarchy, lookups by path, and local and world placement.
// Unity is the host program and is not rebuilt; this only lets the scripts run outside it.
// Rotation is kept as angles and does not turn positions: the UI scripts only rotate leaves.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[SerializeField] Vector3 m_LocalPosition;
		[SerializeField] Vector3 m_LocalScale = Vector3.one;
		[SerializeField] Vector3 m_LocalEulerAngles;
		Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		/// <summary>Moves under the new parent; with worldPositionStays the world position and scale are kept.</summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			Vector3 scale = lossyScale;
			AttachTo(newParent);
			if (worldPositionStays)
			{
				position = world;
				Vector3 parentScale = m_parent != null ? m_parent.lossyScale : Vector3.one;
				m_LocalScale = new Vector3(Divide(scale.x, parentScale.x), Divide(scale.y, parentScale.y), Divide(scale.z, parentScale.z));
			}
			gameObject.RefreshActive();
		}

		internal void AttachTo(Transform newParent)
		{
			if (m_parent != null)
			{
				m_parent.m_children.Remove(this);
			}
			m_parent = newParent;
			if (newParent != null)
			{
				newParent.m_children.Add(this);
			}
		}

		static float Divide(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		public Transform root
		{
			get { return m_parent == null ? this : m_parent.root; }
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public int GetChildCount()
		{
			return m_children.Count;
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToArray().GetEnumerator();
		}

		/// <summary>The descendant at the relative path "a/b/c", inactive ones included; null if there is none.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.m_children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 lossyScale
		{
			get { return m_parent == null ? m_LocalScale : Vector3.Scale(m_parent.lossyScale, m_LocalScale); }
		}

		public Vector3 position
		{
			get { return m_parent == null ? m_LocalPosition : m_parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 local)
		{
			return position + Vector3.Scale(lossyScale, local);
		}

		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 offset = world - position;
			Vector3 scale = lossyScale;
			return new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalEulerAngles; }
			set { m_LocalEulerAngles = value; }
		}

		public Vector3 eulerAngles
		{
			get { return m_parent == null ? m_LocalEulerAngles : m_parent.eulerAngles + m_LocalEulerAngles; }
			set { m_LocalEulerAngles = m_parent == null ? value : value - m_parent.eulerAngles; }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}
	}
}
