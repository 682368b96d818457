// ObjectBehaviour's lifecycle hooks, start coroutine, WWW calls and lookups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class ObjectHooksTests : SceneTest
{
	[Fact]
	public void HooksHearEachLifecycleStepUntilRemoved()
	{
		GameObject go = Scene.Root("Obj");
		// The object is inactive when the component is added, so Awake waits for SetActive(true)
		// and the hook added next still hears it.
		go.SetActive(false);
		ObjectBehaviour ob = go.AddComponent<ObjectBehaviour>();
		List<string> heard = new List<string>();
		ObjectBehaviour.GameObjectDelegate hook = (g, a) => heard.Add(g.name + ":" + a);
		ob.AddHookDelegate(hook);
		go.SetActive(true);
		// One frame runs FixedUpdate, Update and LateUpdate in that order, and each is reported
		// once.
		Host.Frame();
		go.SetActive(false);
		Assert.Equal(new[] { "Obj:Awake", "Obj:OnEnable", "Obj:FixedUpdate", "Obj:Update", "Obj:LateUpdate", "Obj:OnDisable" }, heard);
		// After removal the hook hears nothing, so a second enable and frame leave the count at
		// six.
		ob.RemoveHookDelegate(hook);
		go.SetActive(true);
		Host.Frame();
		Assert.Equal(6, heard.Count);
		heard.Clear();
		ob.AddHookDelegate(hook);
		// Destroying an active object reports OnDisable before OnDestroy.
		UnityEngine.Object.DestroyImmediate(go);
		Assert.Equal(new[] { "Obj:OnDisable", "Obj:OnDestroy" }, heard);
	}

	/// <summary>
	/// Records a begin entry with the object's name, waits 0.3 s, then records end, so each run of
	/// this coroutine shows as two entries with the wait between them.
	/// </summary>
	static IEnumerator Steps(GameObject go, List<string> steps)
	{
		steps.Add("begin:" + go.name);
		yield return new WaitForSeconds(0.3f);
		steps.Add("end");
	}

	[Fact]
	public void StartRunsTheStartDelegatesCoroutineUnlessRemoved()
	{
		List<string> steps = new List<string>();
		ObjectBehaviour ob = Scene.Root("Obj").AddComponent<ObjectBehaviour>();
		// Both start delegates sit on the same object, yet the first frame shows one begin: the
		// expected lists show the second coroutine beginning only after the first has ended, and
		// its end arriving in the last 0.4 s.
		ob.AddStartDelegate(g => Steps(g, steps));
		ob.AddStartDelegate(g => Steps(g, steps));
		ObjectBehaviour other = Scene.Root("Other").AddComponent<ObjectBehaviour>();
		ObjectBehaviour.CortStartDelegate removed = g => Steps(g, steps);
		other.AddStartDelegate(removed);
		// Removing the delegate before any frame means Other never adds a begin entry.
		other.RemoveStartDelegate(removed);
		Host.Frame();
		Assert.Equal(new[] { "begin:Obj" }, steps);
		Host.Run(0.4f);
		Assert.Equal(new[] { "begin:Obj", "end", "begin:Obj" }, steps);
		Host.Run(0.4f);
		Assert.Equal(4, steps.Count);
	}

	[Fact]
	public void FindsChildrenByPathAndReferencesByName()
	{
		GameObject root = Scene.Root("Obj");
		ObjectBehaviour ob = root.AddComponent<ObjectBehaviour>();
		GameObject icon = Scene.Child(root, "Frame/Icon");
		ob.m_needGameObjects = new[]
		{
			new GameObjectRef { m_Name = "frame", m_object = icon.transform.parent.gameObject },
			new GameObjectRef { m_Name = "icon", m_object = icon },
		};
		Assert.Same(icon, ob.FindGameObject("Frame/Icon"));
		Assert.Same(icon, ob.FindGameObjectRefed("icon"));
		Assert.Same(icon.transform.parent.gameObject, ob.FindGameObjectRefed("frame"));
		Assert.Null(ob.FindGameObjectRefed("Icon"));
	}

	/// <summary>
	/// Answers requests on its own thread until the listener closes. /hello replies hi, /missing
	/// returns 404, and any other path echoes the method, body and X-Token header joined by spaces.
	/// Closing the listener makes GetContext throw, and the empty catch turns that into a normal
	/// thread exit.
	/// </summary>
	static void Serve(HttpListener listener)
	{
		try
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx = listener.GetContext();
				string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
				string path = ctx.Request.Url.AbsolutePath;
				string reply = path == "/hello" ? "hi" : ctx.Request.HttpMethod + " " + body + " " + ctx.Request.Headers["X-Token"];
				ctx.Response.StatusCode = path == "/missing" ? 404 : 200;
				byte[] bytes = Encoding.UTF8.GetBytes(reply);
				ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				ctx.Response.Close();
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Polls up to 500 times at 10 ms, about five seconds, and pumps a frame each time so finished
	/// requests can reach their callbacks. It returns early once count results exist; on timeout it
	/// returns quietly and the final assertion fails.
	/// </summary>
	static void Wait(List<string> results, int count)
	{
		for (int i = 0; i < 500 && results.Count < count; i++)
		{
			Thread.Sleep(10);
			Host.Frame();
		}
	}

	[Fact]
	public void WwwGetAndPostCallBackWithTheResponseOrTheError()
	{
		// Port 0 lets the OS pick a free port, which is read and then released for the
		// HttpListener prefix.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url + "/");
		listener.Start();
		Thread server = new Thread(() => Serve(listener));
		server.Start();
		try
		{
			ObjectBehaviour ob = Scene.Root("Net").AddComponent<ObjectBehaviour>();
			List<string> results = new List<string>();
			// The flag picks what is recorded: the body text on success, the error text otherwise.
			ObjectBehaviour.WWWDelegate callback = (www, ok) => results.Add(ok + ":" + (ok ? www.text : www.error));
			ob.AttachWWWGetFunction(url + "/hello", callback, null);
			Wait(results, 1);
			ob.AttachWWWPostFunction(url + "/echo", callback, Encoding.UTF8.GetBytes("a=1"), new Hashtable { { "X-Token", "t7" } });
			Wait(results, 2);
			ob.AttachWWWGetFunction(url + "/missing", callback, null);
			Wait(results, 3);
			ob.AttachWWWGetFunction(url + "/echo", callback, new Hashtable { { "X-Token", "g2" } });
			Wait(results, 4);
			// The last entry has two spaces because the GET sends an empty body, while its header
			// table still reaches the server.
			Assert.Equal(new[] { "True:hi", "True:POST a=1 t7", "False:404 Not Found", "True:GET  g2" }, results);
		}
		finally
		{
			// Closing the listener ends Serve's loop, and Join waits up to five seconds for that
			// thread.
			listener.Close();
			server.Join(5000);
		}
	}
}
