// The start: does Unity's part for the login screen and no more. It builds the screen's hierarchy as its
// prefab holds it, fills the UI-string hook the game's systems fill, runs frames through the Unity stand-in
// and clicks through UICamera, and prints what the widgets show and which callbacks ran.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// UI strings by id. Only the login button's key has an entry, so every other id falls through
	/// to the fallback set in Main.
	/// </summary>
	static readonly Dictionary<string, string> s_strings = new Dictionary<string, string>
	{
		{ "Login_EnterGame", "Enter game" },
	};

	/// <summary>
	/// Walks a '/'-separated path under parent one name at a time, creating any missing level and
	/// keeping its local position. Later calls that share a prefix reuse the same objects. For
	/// example, "Login/btn_Login/Label" on a new root creates three objects, and a second call with
	/// the same path creates none.
	/// </summary>
	static GameObject Child(GameObject parent, string path)
	{
		Transform t = parent.transform;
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
		return t.gameObject;
	}

	/// <summary>
	/// Returns the component already on the object at path, or adds one, so repeated calls for one
	/// path never stack duplicates.
	/// </summary>
	static T Add<T>(GameObject parent, string path) where T : Component
	{
		GameObject go = Child(parent, path);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	/// <summary>The input, button and label paths both account panels look up under BG.</summary>
	static void AddAccountPanel(GameObject root, string name)
	{
		GameObject panel = Child(root, name);
		foreach (string field in new string[] { "id", "pass", "confirm" })
		{
			Add<UILabel>(panel, "BG/" + field);
			Add<UIInput>(panel, "BG/" + field + "/Input");
			Add<UILabel>(panel, "BG/" + field + "/Label");
		}
		Add<UILabel>(panel, "BG/Title/Label");
		foreach (string button in new string[] { "Close", "LoginBtn", "Register", "QuikRegister" })
		{
			Add<BoxCollider>(panel, "BG/" + button);
			Add<UIButton>(panel, "BG/" + button);
			Add<UILabel>(panel, "BG/" + button + "/Label");
		}
	}

	public static void Main()
	{
		Host.Reset();
		// An id with no entry comes back as itself, so a missing string shows its key on screen.
		UILogicHelper.m_delegateGetUIStringById = id => s_strings.ContainsKey(id) ? s_strings[id] : id;

		GameObject root = new GameObject("UILogin");
		foreach (string button in new string[] { "btn_Accout Management", "btn_Login", "btn_Logout", "btn_Select Server" })
		{
			Add<BoxCollider>(root, "Login/" + button);
			Add<UIButton>(root, "Login/" + button);
			Add<UILabel>(root, "Login/" + button + "/Label");
		}
		Add<UILabel>(root, "Login/btn_Select Server/Label_Enter");
		Add<UISprite>(root, "Login/btn_Select Server/State");
		AddAccountPanel(root, "Register");
		AddAccountPanel(root, "ChangePassword");
		// The panel components are added only once both panels' widgets exist under them.
		Add<UIRegisterComponent>(root, "Register");
		Add<UILoginChangePwd>(root, "ChangePassword");

		UILoginComponent login = root.AddComponent<UILoginComponent>();
		Host.Frame();
		login.Init(() => Console.WriteLine("callback: login"), () => Console.WriteLine("callback: select server"),
			() => Console.WriteLine("callback: change account"));
		login.SetStr("", "Select server", "Accounts");
		login.SetServerLabel("S1 Dawn", 1);

		Transform select = root.transform.Find("Login/btn_Select Server");
		Console.WriteLine("login label: " + root.transform.Find("Login/btn_Login/Label").GetComponent<UILabel>().text);
		Console.WriteLine("select label: " + select.Find("Label_Enter").GetComponent<UILabel>().text);
		Console.WriteLine("accounts label: " + root.transform.Find("Login/btn_Accout Management/Label").GetComponent<UILabel>().text);
		Console.WriteLine("server: " + select.Find("Label").GetComponent<UILabel>().text + ", state sprite " + select.Find("State").GetComponent<UISprite>().spriteName);

		GameObject loginButton = root.transform.Find("Login/btn_Login").gameObject;
		// Press and release reach the button by SendMessage, which calls UIButton's OnPress.
		// Run(0.3f) after each gives any colour tween time to play before the label colour is
		// printed.
		UICamera.Press(loginButton, true);
		Host.Run(0.3f);
		Console.WriteLine("pressed, login label colour: " + loginButton.transform.Find("Label").GetComponent<UILabel>().color);
		UICamera.Press(loginButton, false);
		// The click follows the release, as in NGUI, and runs the button's onClick list only while
		// its collider is enabled.
		UICamera.Click(loginButton);
		Host.Run(0.3f);
		Console.WriteLine("released, login label colour: " + loginButton.transform.Find("Label").GetComponent<UILabel>().color);

		// The register panel gets its own callbacks, and its inputs are filled as typed text
		// before its Register button is clicked.
		login.m_register.Init((id, pass) => Console.WriteLine("callback: register " + id + " / " + pass),
			(id, pass) => Console.WriteLine("callback: register panel login " + id + " / " + pass));
		login.m_register.m_idInput.value = "player1";
		login.m_register.m_passInput.value = "secret";
		UICamera.Click(root.transform.Find("Register/BG/Register").gameObject);
		Host.Frame();
	}
}
