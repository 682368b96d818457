/*
 * Runs UIPartnerCallResultComponent through show, model display, a close-button click and close,
 * once with a tip and once with an empty tip. The tip label, title and both effect objects start
 * inactive, so the assertions show which of them ShowModel turns on: the tip label for a non-empty
 * tip, the title for an empty one, and both effects in either case.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartnerCallResultTests : SceneTest
{
	[Theory]
	[InlineData("Already owned")]
	[InlineData("")]
	public void ShowWiresCloseModelAndShowModelShowsTheTipOrElseTheTitle(string tip)
	{
		GameObject root = Scene.Root();
		UIPartnerCallResultComponent s = root.AddComponent<UIPartnerCallResultComponent>();
		s.closeModel = Scene.Add<UIEventListener>(root, "CloseModel").gameObject;
		s.m_tips = Scene.Add<UILabel>(root, "Tips");
		s.m_NameLabel = Scene.Add<UILabel>(root, "Name");
		s.m_title = Scene.Child(root, "Title");
		s.m_ModelEffect1 = Scene.Child(root, "Effect1");
		s.m_ModelEffect2 = Scene.Child(root, "Effect2");
		foreach (GameObject go in new[] { s.m_tips.gameObject, s.m_title, s.m_ModelEffect1, s.m_ModelEffect2 })
		{
			go.SetActive(false);
		}
		List<string> calls = new List<string>();
		// The delegate receives the clicked object, which is why its name appears in the log.
		s.Show((UIEventListener.VoidDelegate)(go => calls.Add("close " + go.name)));
		s.ShowModel(tip, "Aria");
		Scene.Click(s.closeModel);
		s.Close((UIMaster.CloseCallback)(b => calls.Add("closed " + b)));

		Assert.Equal(new[] { "close CloseModel", "closed False" }, calls);
		Assert.Equal(tip + "Aria", s.m_tips.text + s.m_NameLabel.text);
		Assert.Equal(tip != "", s.m_tips.gameObject.activeSelf);
		Assert.Equal(tip == "", s.m_title.activeSelf);
		Assert.True(s.m_ModelEffect1.activeSelf && s.m_ModelEffect2.activeSelf);
		Assert.False(s.gameObject.activeSelf);
	}
}
