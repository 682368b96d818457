/*
 * Tests UIRegisterComponent against labels, inputs and four buttons under BG. These are built
 * before the component is added, since none of its fields are assigned by hand. One test wires
 * register and login callbacks and sets strings and an account. It checks that clicks pass the
 * inputs' current values, that the strings reach their labels and that Close clears the inputs and
 * hides the root. The other checks that the Init overload with no arguments hides the four
 * buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RegisterPanelTests : SceneTest
{
	GameObject m_root;
	UIRegisterComponent m_panel;
	List<string> m_calls = new List<string>();
	string[] m_buttons = { "BG/QuikRegister", "BG/Register", "BG/LoginBtn", "BG/Close" };

	public RegisterPanelTests()
	{
		m_root = Scene.Root();
		foreach (string path in new[] { "BG/id", "BG/pass", "BG/id/Label", "BG/pass/Label", "BG/Title/Label" })
		{
			Scene.Add<UILabel>(m_root, path);
		}
		Scene.Add<UIInput>(m_root, "BG/id/Input");
		Scene.Add<UIInput>(m_root, "BG/pass/Input");
		foreach (string path in m_buttons)
		{
			Scene.Add<UIButton>(m_root, path);
		}
		m_panel = m_root.AddComponent<UIRegisterComponent>();
	}

	string Text(string path)
	{
		return m_root.transform.Find(path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void ClicksPassTheTypedAccountAndCloseClearsAndHides()
	{
		m_panel.Init((id, pass) => m_calls.Add("reg " + id + " " + pass), (id, pass) => m_calls.Add("login " + id + " " + pass));
		// Entries 1, 2, 3 and 5 end up on the id label, the pass label and the two hint labels;
		// entries 0 and 4 are not checked here.
		m_panel.SetStr(new List<string> { "0", "Account", "Password", "enter account", "4", "enter password" });
		m_panel.SetAccount("hero", "secret");
		Scene.Click(Scene.Child(m_root, "BG/Register"));
		// Only the id changes between the clicks, showing that each click reads the inputs afresh.
		m_panel.m_idInput.value = "hero2";
		Scene.Click(Scene.Child(m_root, "BG/LoginBtn"));

		Assert.Equal(new[] { "reg hero secret", "login hero2 secret" }, m_calls);
		Assert.Equal(new[] { "Account", "Password", "enter account", "enter password" }, new[] { Text("BG/id"), Text("BG/pass"), Text("BG/id/Label"), Text("BG/pass/Label") });
		Scene.Click(Scene.Child(m_root, "BG/Close"));
		Assert.Equal("", m_panel.m_idInput.value + m_panel.m_passInput.value);
		Assert.False(m_root.activeSelf);
		m_panel.SetVisible(true);
		Assert.True(m_root.activeSelf);
	}

	[Fact]
	public void LayoutInitHidesTheFourButtons()
	{
		m_panel.Init();

		Assert.DoesNotContain(m_buttons, path => Scene.Child(m_root, path).activeSelf);
	}
}
