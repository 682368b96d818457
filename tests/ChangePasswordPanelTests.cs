/*
 * Checks that UILoginChangePwd finds its three inputs and two buttons by path under its root, and
 * that SetStr's six strings fill eight labels.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ChangePasswordPanelTests : SceneTest
{
	[Fact]
	public void AwakeBindsTheInputsAndSetStrFillsTheEightLabels()
	{
		GameObject root = Scene.Root();
		string[] labels = { "BG/Title/Label", "BG/id", "BG/pass", "BG/confirm", "BG/id/Label", "BG/pass/Label", "BG/confirm/Label", "BG/LoginBtn/Label" };
		foreach (string path in labels)
		{
			Scene.Add<UILabel>(root, path);
		}
		UIInput id = Scene.Add<UIInput>(root, "BG/id/Input");
		UIInput pass = Scene.Add<UIInput>(root, "BG/pass/Input");
		UIInput repass = Scene.Add<UIInput>(root, "BG/confirm/Input");
		UIButton close = Scene.Add<UIButton>(root, "BG/Close");
		UIButton sure = Scene.Add<UIButton>(root, "BG/LoginBtn");

		UILoginChangePwd panel = root.AddComponent<UILoginChangePwd>();
		panel.SetStr(new List<string> { "Change", "Account", "New", "Again", "type here", "OK" });

		Assert.Equal(new Component[] { id, pass, repass, close, sure }, new Component[] { panel.m_idInput, panel.m_passInput, panel.m_repassInput, panel.m_close, panel.m_sureButton });
		string[] shown = new string[labels.Length];
		for (int i = 0; i < labels.Length; i++)
		{
			shown[i] = root.transform.Find(labels[i]).GetComponent<UILabel>().text;
		}
		// The fifth string, the input hint, is expected on all three input labels, which is how
		// six strings cover eight labels.
		Assert.Equal(new[] { "Change", "Account", "New", "Again", "type here", "type here", "type here", "OK" }, shown);
	}
}
