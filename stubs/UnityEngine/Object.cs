// Stand-in for Unity's UnityEngine.Object: names, Unity's "destroyed equals null" rule, Instantiate and Destroy.
// Unity is the host program and is not rebuilt; this only lets the scripts run outside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[SerializeField] string m_Name = "";
		internal bool m_destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.m_destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other) || (other == null && m_destroyed);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			GameObject go = clone as GameObject ?? ((Component)clone).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Clones the whole hierarchy of a GameObject (or of a component's GameObject) with its components.
		/// Serializable fields are copied, references into the cloned hierarchy point at the clones,
		/// and the clone is awoken when it is active, as Unity does.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			// Only a GameObject or a Component can be cloned here, and any other Object fails this
			// cast. Unity can also clone assets such as a ScriptableObject.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component)
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			root.RefreshActive();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false);
			go.m_activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.AttachTo(parent);
			}
			foreach (Component c in source.m_components)
			{
				if (!(c is Transform))
				{
					map[c] = go.AddComponentQuiet(c.GetType());
				}
			}
			foreach (Transform child in source.transform)
			{
				CloneTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsNotSerialized && IsSerializable(f.FieldType))
					{
						f.SetValue(to, CopyValue(f.GetValue(from), map));
					}
				}
			}
		}

		static bool IsSerializable(Type type)
		{
			if (type.IsArray)
			{
				return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				return IsSerializable(type.GetGenericArguments()[0]);
			}
			// A field of a custom [Serializable] class, or of a struct outside UnityEngine, keeps
			// the clone's own initial value here, while Unity copies it. Nested lists and jagged
			// arrays pass here, though Unity does not serialize them.
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
				|| (type.IsValueType && type.Namespace == "UnityEngine");
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null && map.ContainsKey(o))
			{
				return map[o];
			}
			IList list = value as IList;
			if (list == null)
			{
				return value;
			}
			IList copy = value is Array ? Array.CreateInstance(value.GetType().GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
			for (int i = 0; i < list.Count; i++)
			{
				if (copy.IsFixedSize)
				{
					copy[i] = CopyValue(list[i], map);
				}
				else
				{
					copy.Add(CopyValue(list[i], map));
				}
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>Takes effect at the end of the frame, or after the delay.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj)
			{
				Host.ScheduleDestroy(obj, Time.time + t);
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj)
			{
				obj.DestroyNow();
			}
		}

		internal virtual void DestroyNow()
		{
			m_destroyed = true;
		}
	}
}
