// the plain panels wire their close button on Show and call back with false on Close.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlainPanelsTests : SceneTest
{
	/// <summary>
	/// Creates the panel on an inactive root named after its type, so the log can use the type name
	/// and activation is left to Show.
	/// </summary>
	static T Panel<T>() where T : UIMaster
	{
		GameObject root = Scene.Root(typeof(T).Name);
		root.SetActive(false);
		return root.AddComponent<T>();
	}

	[Fact]
	public void ShowWiresCloseAndCloseCallsBackWithFalse()
	{
		UIPropertyFontCompoent font = Panel<UIPropertyFontCompoent>();
		font.m_close = Scene.Add<UIButton>(font.gameObject, "BtnClose");
		UILeadpCompoent lead = Panel<UILeadpCompoent>();
		lead.m_close = Scene.Add<UIButton>(lead.gameObject, "BtnClose");
		UICommonRewardsInfoComponent rewards = Panel<UICommonRewardsInfoComponent>();
		List<string> calls = new List<string>();
		foreach (UIMaster panel in new UIMaster[] { font, lead, rewards })
		{
			string name = panel.name;
			// The callback passed to Show is what the close-button click runs.
			panel.Show((EventDelegate.Callback)(() => calls.Add(name + " close")));
			Assert.True(panel.gameObject.activeSelf);
			Host.Frame();
			// Only the font and lead panels get a BtnClose child; the rewards panel has none, so
			// it logs only its Close callback.
			Transform close = panel.transform.Find("BtnClose");
			if (close != null)
			{
				Scene.Click(close.gameObject);
			}
			panel.Close((UIMaster.CloseCallback)(b => calls.Add(name + " closed " + b)));
			Assert.False(panel.gameObject.activeSelf);
		}
		Assert.Equal(new[]
		{
			"UIPropertyFontCompoent close", "UIPropertyFontCompoent closed False",
			"UILeadpCompoent close", "UILeadpCompoent closed False",
			"UICommonRewardsInfoComponent closed False",
		}, calls);
	}

	[Fact]
	public void PropertyPanelWithoutACloseButtonShowsWithNoArguments()
	{
		UIPropertyFontCompoent panel = Panel<UIPropertyFontCompoent>();
		panel.Show();
		Host.Frame();
		Assert.True(panel.gameObject.activeSelf);
	}
}
