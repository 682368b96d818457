// UICharacterComponent wires head icons and level-up on Show, pulses the platform, and hides the limit-hero parts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterScreenTests : SceneTest
{
	[Fact]
	public void ShowWiresClicksUpgradePulsesAndLimitHeroPartsHide()
	{
		GameObject root = Scene.Root("Character");
		// The root stays inactive while fields are assigned, because Unity calls Awake on a
		// component added to an inactive object only when the object is activated.
		root.SetActive(false);
		UICharacterComponent ui = root.AddComponent<UICharacterComponent>();
		ui.m_HeadIcon1 = Scene.Add<UISprite>(root, "Container/Head1");
		ui.m_HeadIcon2 = Scene.Add<UISprite>(root, "Container/Head2");
		ui.m_LevelUp = Scene.Add<UISprite>(root, "Container/LevelUp");
		ui.m_Platform = Scene.Add<UIEventListener>(root, "Container/Platform");
		TweenAlpha pulse = ui.m_Platform.gameObject.AddComponent<TweenAlpha>();
		pulse.enabled = false;
		pulse.style = UITweener.Style.PingPong;
		ui.m_btnZhanHun = Scene.Add<UIEventListener>(root, "Container/ZhanHun");
		ui.m_ZDL = Scene.Child(root, "Container/ZDL");
		ui.m_ZDLChangeEffect = Scene.Add<UILabel>(root, "Container/ZDL/Change");
		string[] parts = { "Container/Info/icon", "Container/Info/Level", "Container/badge_left", "Container/badge_right" };
		foreach (string path in parts)
		{
			Scene.Child(root, path);
		}
		List<string> log = new List<string>();
		// Show is expected to wire the first delegate to head icon 1, the second to head icon 2
		// and the third to the level-up sprite. The first delegate receives the clicked object,
		// which is why Head1 appears in the log.
		ui.Show((UIEventListener.VoidDelegate)(go => log.Add("head1 " + go.name)), (UIEventListener.VoidDelegate)(go => log.Add("head2")),
			(UIEventListener.VoidDelegate)(go => log.Add("level up")));
		Host.Frame();
		Scene.Click(ui.m_HeadIcon2.gameObject);
		Scene.Click(ui.m_HeadIcon1.gameObject);
		Scene.Click(ui.m_LevelUp.gameObject);
		Assert.Equal(new[] { "head2", "head1 Head1", "level up" }, log);

		// ActiveUpgrade(true) must leave the platform's ping-pong alpha tween running after 2.5
		// simulated seconds. ActiveUpgrade(false) turns it off again.
		ui.ActiveUpgrade(true);
		Host.Run(2.5f);
		Assert.True(pulse.enabled);
		ui.ActiveUpgrade(false);
		Assert.False(pulse.enabled);

		// Passing false hides the four Info and badge parts along with ZhanHun, ZDL and ZDL's
		// change label. Passing true shows them all again.
		ui.AdjustLimitHeroTimeInfoUI(false);
		GameObject[] hidden = parts.Select(p => root.transform.Find(p).gameObject).Concat(new[] { ui.m_btnZhanHun.gameObject, ui.m_ZDL, ui.m_ZDLChangeEffect.gameObject }).ToArray();
		Assert.All(hidden, go => Assert.False(go.activeSelf));
		ui.AdjustLimitHeroTimeInfoUI(true);
		Assert.All(hidden, go => Assert.True(go.activeSelf));

		// Close is expected to deactivate the root and to pass false to the callback.
		ui.Close((UIMaster.CloseCallback)(b => log.Add("closed " + b)));
		Assert.False(root.activeSelf);
		Assert.Equal("closed False", log.Last());
	}
}
