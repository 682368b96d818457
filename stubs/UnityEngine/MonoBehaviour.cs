// Stand-in for Unity's MonoBehaviour: the lifecycle messages found by name, coroutines and Invoke.
// Unity is the host program and is not rebuilt; this only lets the scripts run outside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	/// <summary>A running coroutine: resumed by the host each frame once what it waits on has come.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_methodName;
		internal bool m_done;
		internal object m_waitOn;
		internal float m_resumeAt;
		internal int m_frame;

		internal bool Ready()
		{
			if (m_frame == Time.frameCount)
			{
				return false;
			}
			if (m_waitOn is Coroutine)
			{
				return ((Coroutine)m_waitOn).m_done;
			}
			if (m_waitOn is WWW)
			{
				return ((WWW)m_waitOn).isDone;
			}
			// Any other yielded value gets m_resumeAt 0 and resumes on the next frame. A
			// WaitForEndOfFrame, which Unity resumes late in the same frame, would therefore wait
			// one frame longer here.
			return Time.time >= m_resumeAt;
		}

		internal void Step()
		{
			if (m_done || m_owner.m_destroyed)
			{
				m_done = true;
				return;
			}
			if (!m_routine.MoveNext())
			{
				m_done = true;
				return;
			}
			m_frame = Time.frameCount;
			m_waitOn = m_routine.Current;
			m_resumeAt = m_waitOn is WaitForSeconds ? Time.time + ((WaitForSeconds)m_waitOn).m_Seconds : 0f;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;
		internal bool m_enabledCalled;
		internal List<Coroutine> m_coroutines = new List<Coroutine>();
		internal List<KeyValuePair<string, float>> m_invokes = new List<KeyValuePair<string, float>>();
		internal Dictionary<string, float> m_repeatRates = new Dictionary<string, float>();

		static Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

		/// <summary>The method of that name, public or private, declared on the type or a base, as Unity finds them.</summary>
		internal static MethodInfo FindMethod(Type type, string name, bool withValue)
		{
			string key = type.FullName + "." + name + withValue;
			MethodInfo found;
			if (!s_methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						int count = m.GetParameters().Length;
						if (m.Name == name && count <= 1 && (found == null || count == (withValue ? 1 : 0)))
						{
							found = m;
						}
					}
				}
				s_methods[key] = found;
			}
			return found;
		}

		internal object Call(string name)
		{
			MethodInfo method = FindMethod(GetType(), name, false);
			if (method == null || method.GetParameters().Length != 0)
			{
				return null;
			}
			return Run(method, this, null);
		}

		/// <summary>Calls the method, letting what it throws come out as itself.</summary>
		internal static object Run(MethodInfo method, object target, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		internal bool IsRunning
		{
			get { return enabled && m_started && !m_destroyed && m_gameObject.activeInHierarchy; }
		}

		/// <summary>Awake once when first active, then OnEnable or OnDisable as its state asks.</summary>
		internal void RefreshState(bool disabling)
		{
			bool shouldBeEnabled = !disabling && !m_destroyed && enabled && m_gameObject.activeInHierarchy;
			if (!disabling && !m_awoken && m_gameObject.activeInHierarchy)
			{
				m_awoken = true;
				Call("Awake");
				shouldBeEnabled = !m_destroyed && enabled && m_gameObject.activeInHierarchy;
			}
			if (shouldBeEnabled && !m_enabledCalled)
			{
				m_enabledCalled = true;
				Call("OnEnable");
			}
			else if (!shouldBeEnabled && m_enabledCalled)
			{
				m_enabledCalled = false;
				Call("OnDisable");
			}
			if (!m_gameObject.activeInHierarchy)
			{
				StopAllCoroutines();
			}
		}

		internal override void OnEnabledChanged()
		{
			if (m_awoken)
			{
				RefreshState(false);
			}
		}

		internal override void DestroyNow()
		{
			if (m_destroyed)
			{
				return;
			}
			RefreshState(true);
			if (m_awoken)
			{
				Call("OnDestroy");
			}
			StopAllCoroutines();
			base.DestroyNow();
		}

		/// <summary>Runs the routine up to its first yield now, and on later frames as the host resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_owner = this;
			c.m_routine = routine;
			m_coroutines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			Coroutine c = StartCoroutine((IEnumerator)Call(methodName));
			if (c != null)
			{
				c.m_methodName = methodName;
			}
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_coroutines)
			{
				c.m_done |= c.m_methodName == methodName;
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_coroutines)
			{
				c.m_done = true;
			}
			m_coroutines.Clear();
		}

		public void Invoke(string methodName, float time)
		{
			m_invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			m_repeatRates[methodName] = repeatRate;
			Invoke(methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			m_invokes.RemoveAll(i => i.Key == methodName);
			m_repeatRates.Remove(methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return m_invokes.Exists(i => i.Key == methodName);
		}

		/// <summary>Calls the invokes that are due, rescheduling the repeating ones.</summary>
		internal void RunInvokes()
		{
			foreach (KeyValuePair<string, float> due in m_invokes.ToArray())
			{
				if (due.Value <= Time.time && m_invokes.Remove(due) && !m_destroyed)
				{
					float rate;
					if (m_repeatRates.TryGetValue(due.Key, out rate))
					{
						m_invokes.Add(new KeyValuePair<string, float>(due.Key, due.Value + rate));
					}
					Call(due.Key);
				}
			}
		}

		internal void RunCoroutines()
		{
			foreach (Coroutine c in m_coroutines.ToArray())
			{
				if (!c.m_done && c.Ready())
				{
					c.Step();
				}
			}
			m_coroutines.RemoveAll(c => c.m_done);
		}
	}
}
