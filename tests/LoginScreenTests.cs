/*
 * Builds a login hierarchy with four named buttons, their labels, a server-state sprite and
 * inactive Register and ChangePassword children, then adds UILoginComponent without assigning any
 * of its fields. The tests check the click callbacks, the label and sprite setters, disabling,
 * hiding, and the tint of the login label while pressed. Because nothing is wired by hand, every
 * check relies on the exact child names used here, spellings included.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LoginScreenTests : SceneTest
{
	GameObject m_root;
	UILoginComponent m_login;

	public LoginScreenTests()
	{
		m_root = Scene.Root();
		foreach (string b in new[] { "btn_Accout Management", "btn_Login", "btn_Logout", "btn_Select Server" })
		{
			Scene.Add<UIButton>(m_root, "Login/" + b);
		}
		foreach (string l in new[] { "btn_Accout Management/Label", "btn_Login/Label", "btn_Select Server/Label", "btn_Select Server/Label_Enter" })
		{
			Scene.Add<UILabel>(m_root, "Login/" + l);
		}
		Scene.Add<UISprite>(m_root, "Login/btn_Select Server/State");
		Scene.Child(m_root, "Register").SetActive(false);
		Scene.Add<UIRegisterComponent>(m_root, "Register");
		Scene.Child(m_root, "ChangePassword").SetActive(false);
		Scene.Add<UILoginChangePwd>(m_root, "ChangePassword");
		m_login = m_root.AddComponent<UILoginComponent>();
	}

	T Get<T>(string path) where T : Component
	{
		return m_root.transform.Find("Login/" + path).GetComponent<T>();
	}

	[Fact]
	public void ButtonsReportClicksUntilDisabledAndLabelsFollowTheSetters()
	{
		List<string> calls = new List<string>();
		// The clicks on Login, Select Server and Logout are expected to call the first, second and
		// third callbacks. After SetButtonEnable(false), one more Login click adds nothing.
		m_login.Init(() => calls.Add("login"), () => calls.Add("server"), () => calls.Add("change"));
		// The first SetStr argument is not checked against any label. The Login label is expected
		// to hold the "T:Login_EnterGame" text instead.
		m_login.SetStr("unused", "Enter", "Accounts");
		// State 1 expects the "server_packed" sprite, and state 3 expects "server_closed".
		m_login.SetServerLabel("S1 Dawn", 1);
		foreach (string b in new[] { "btn_Login", "btn_Select Server", "btn_Logout" })
		{
			Scene.Click(Get<UIButton>(b).gameObject);
		}
		m_login.SetButtonEnable(false);
		Scene.Click(Get<UIButton>("btn_Login").gameObject);

		Assert.Equal(new[] { "login", "server", "change" }, calls);
		Assert.Equal(UIButtonColor.State.Disabled, Get<UIButton>("btn_Accout Management").state);
		Assert.Equal("T:Login_EnterGame", Get<UILabel>("btn_Login/Label").text);
		Assert.Equal("Enter", Get<UILabel>("btn_Select Server/Label_Enter").text);
		Assert.Equal("Accounts", Get<UILabel>("btn_Accout Management/Label").text);
		Assert.Equal("S1 Dawn", Get<UILabel>("btn_Select Server/Label").text);
		Assert.Equal("server_packed", Get<UISprite>("btn_Select Server/State").spriteName);
		m_login.SetServerLabel("S2", 3);
		Assert.Equal("server_closed", Get<UISprite>("btn_Select Server/State").spriteName);
		m_login.SetVisible(false);
		Assert.False(m_root.activeSelf);
	}

	[Fact]
	public void PressingLoginGreysItsLabelAndReleasingWhitensIt()
	{
		UILabel label = Get<UILabel>("btn_Login/Label");
		// After 0.3 s of pressing, the label is expected at exactly 52/255 grey. After release it
		// is between grey and white at 0.1 s and fully white by 0.3 s.
		Scene.Press(label.transform.parent.gameObject, true);
		Host.Run(0.3f);
		Assert.Equal(new Color(52f / 255, 52f / 255, 52f / 255), label.color);

		Scene.Press(label.transform.parent.gameObject, false);
		Host.Run(0.1f);
		Assert.True(label.color.r > 0.3f && label.color.r < 1f);
		Host.Run(0.2f);
		Assert.Equal(Color.white, label.color);
	}
}
