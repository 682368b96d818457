// The shared helper of every test: builds hierarchies as a prefab holds them, and drives frames and clicks
// through the Unity stand-in and UICamera, as the host does.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Host.Reset();
		foreach (var field in typeof(UILogicHelper).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
		{
			if (!field.IsLiteral && !field.IsInitOnly && !field.FieldType.IsValueType)
			{
				field.SetValue(null, null);
			}
		}
		UILogicHelper.m_delegateGetUIStringById = id => "T:" + id;
	}

	public void Dispose()
	{
		Host.Reset();
	}
}

public static class Scene
{
	public static GameObject Root(string name = "Root")
	{
		return new GameObject(name);
	}

	/// <summary>The object at the path under parent, making each missing step of it.</summary>
	public static GameObject Child(GameObject parent, string path)
	{
		Transform t = parent.transform;
		if (path != "")
		{
			foreach (string part in path.Split('/'))
			{
				Transform next = t.Find(part);
				if (next == null)
				{
					next = new GameObject(part).transform;
					next.SetParent(t, false);
				}
				t = next;
			}
		}
		return t.gameObject;
	}

	public static T Add<T>(GameObject parent, string path) where T : Component
	{
		GameObject go = Child(parent, path);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	public static void Click(GameObject go)
	{
		UICamera.Click(go);
	}

	public static void Press(GameObject go, bool pressed)
	{
		UICamera.Press(go, pressed);
	}

	public static void Frames(int n, float dt = 0.02f)
	{
		for (int i = 0; i < n; i++)
		{
			Host.Frame(dt);
		}
	}
}
