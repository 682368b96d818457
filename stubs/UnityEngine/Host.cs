// Stand-in for the Unity player loop: the host's part that Unity plays outside these scripts.
// Tests, the example and the NGUI replacement drive frames, the screen and input through it.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
		internal static Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
		internal static Vector2? s_click;

		/// <summary>Destroys every object and starts again at time 0 on a 1280x720 screen.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.transform.parent == null)
				{
					Object.DestroyImmediate(go);
				}
			}
			s_objects.Clear();
			s_behaviours.Clear();
			s_destroys.Clear();
			s_assets.Clear();
			s_click = null;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			SetScreenSize(1280, 720);
			Application.isPlaying = true;
			Application.dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
		}

		public static void SetScreenSize(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>The next OnGUI's GUI.Button whose rectangle holds this point answers true, once.</summary>
		public static void ClickAt(Vector2 screenPoint)
		{
			s_click = screenPoint;
		}

		/// <summary>Makes the shader part of the build, so that Shader.Find finds it.</summary>
		public static Shader RegisterShader(string name)
		{
			Shader shader = new Shader();
			shader.name = name;
			s_assets["shader:" + name] = shader;
			return shader;
		}

		/// <summary>Puts the asset in the editor's asset database at that path.</summary>
		public static void RegisterAsset(string path, Object asset)
		{
			s_assets[path] = asset;
		}

		/// <summary>
		/// One frame: time advances; Start for new scripts; FixedUpdate, Update, invokes, coroutines,
		/// LateUpdate and OnGUI for running scripts; then the destroys that are due.
		/// </summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour mb in Live())
			{
				if (!mb.m_started && mb.enabled && mb.m_awoken && mb.gameObject.activeInHierarchy)
				{
					mb.m_started = true;
					object routine = mb.Call("Start");
					if (routine is System.Collections.IEnumerator)
					{
						mb.StartCoroutine((System.Collections.IEnumerator)routine);
					}
				}
			}
			Each("FixedUpdate");
			Each("Update");
			foreach (MonoBehaviour mb in Live())
			{
				mb.RunInvokes();
				mb.RunCoroutines();
			}
			Each("LateUpdate");
			Each("OnGUI");
			s_click = null;
			foreach (KeyValuePair<Object, float> due in s_destroys.ToArray())
			{
				if (due.Value <= Time.time)
				{
					s_destroys.Remove(due);
					Object.DestroyImmediate(due.Key);
				}
			}
		}

		/// <summary>Frames until that much game time has passed.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			float end = Time.time + seconds - deltaTime * 0.5f;
			while (Time.time < end)
			{
				Frame(deltaTime);
			}
		}

		static MonoBehaviour[] Live()
		{
			s_behaviours.RemoveAll(mb => mb.m_destroyed);
			return s_behaviours.ToArray();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Live())
			{
				if (mb.IsRunning)
				{
					mb.Call(message);
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float time)
		{
			s_destroys.Add(new KeyValuePair<Object, float>(obj, time));
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Application
	{
		public static bool isPlaying { get; internal set; }
		public static string dataPath { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void LogWarning(object message, Object context = null)
		{
			System.Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			System.Console.Error.WriteLine("Error: " + message);
		}
	}
}
