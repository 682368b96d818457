// UICharPanel wires its buttons on Show, runs the guide after 0.3 s, fills its labels and runs the exp panel.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartnerPanelTests : SceneTest
{
	readonly List<string> m_log = new List<string>();
	readonly UICharPanel m_ui;

	/// <summary>
	/// Gets or creates a component at a slash path under the panel's root, making any missing steps
	/// of the path.
	/// </summary>
	T A<T>(string path) where T : Component
	{
		return Scene.Add<T>(m_ui.gameObject, path);
	}

	public PartnerPanelTests()
	{
		GameObject lib = Scene.Root("Atlases");
		// Every atlas name maps to a child of one shared Atlases root, so an icon's atlas name can
		// be read back in the exp test.
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject root = Scene.Root("CharPanel");
		// The root stays inactive while fields are filled, so the panel's activation callbacks see
		// them set; it is switched on just before the guide delegate and Show.
		root.SetActive(false);
		var ui = m_ui = root.AddComponent<UICharPanel>();
		// Show takes fifteen positional arguments: 0 to 3 are tab click delegates, 4 is the close
		// callback, 9 to 11 are panel delegates, and 13 and 14 are the one-key and auto callbacks;
		// 5 to 8 and 12 stay null.
		object[] args = new object[15];
		for (int i = 0; i < 4; i++)
		{
			// The name is copied into a per-iteration local, so each delegate logs its own tab
			// rather than the final value of i.
			string tab = "tab" + i;
			args[i] = (UIEventListener.VoidDelegate)(go => m_log.Add(tab));
			ui.m_toggle[i] = A<UIToggle>("Toggles/" + i);
			ui.m_toggle[i].gameObject.AddComponent<UIEventListener>();
			// The toggles start inactive, and the first test asserts that Show has switched all
			// four on after a frame.
			ui.m_toggle[i].gameObject.SetActive(false);
		}
		ui.m_btnClose = A<UIButton>("Close");
		ui.m_btnOneKey = A<UIButton>("Exp/OneKey");
		ui.m_btnAutoKey = A<UIButton>("Exp/AutoKey");
		ui.m_expMask = A<UIEventListener>("ExpMask").gameObject;
		ui.m_CharName = A<UILabel>("name");
		ui.m_GodUtensil = new[] { A<UILabel>("god1"), A<UILabel>("god2") };
		ui.m_Lv = A<UILabel>("lv");
		ui.m_Exp = A<UILabel>("exp");
		ui.m_BattleForce = A<UILabel>("force");
		ui.m_ExpPanel = A<Transform>("Exp").gameObject;
		ui.m_roleName = A<UILabel>("Exp/name");
		ui.m_ExpLv = A<UILabel>("Exp/lv");
		// The slider, the ProgressValue label and the Foreground transform exist before
		// UIRankProgress is added to the same object; Progress later reads that label's text.
		A<UISlider>("Exp/bar");
		A<UILabel>("Exp/bar/ProgressValue");
		A<Transform>("Exp/bar/Foreground");
		ui.m_ExpProgress = A<UIRankProgress>("Exp/bar").gameObject;
		ui.m_ExpItems = new UIBagItem[2];
		for (int i = 0; i < 2; i++)
		{
			var item = ui.m_ExpItems[i] = A<UIBagItem>("Exp/Item" + i);
			item.m_Quality = A<UISprite>("Exp/Item" + i + "/quality");
			item.m_Icon = A<UISprite>("Exp/Item" + i + "/icon");
			item.m_Num = A<UILabel>("Exp/Item" + i + "/num");
			item.m_flag = A<UISprite>("Exp/Item" + i + "/flag");
		}
		// These start inactive, so the assertions show which of them the setters and ShowExpPanel
		// switch on.
		foreach (Component c in new Component[] { ui.m_Lv, ui.m_Exp, ui.m_BattleForce, ui.m_ExpPanel.transform })
		{
			c.gameObject.SetActive(false);
		}
		root.SetActive(true);
		ui.m_delegateGuide = () => m_log.Add("guide");
		args[4] = (EventDelegate.Callback)(() => m_log.Add("close"));
		args[9] = (UICharPanel.delegateResetData)(() => { });
		args[10] = (UICharPanel.delegateGetBadgeSkillName)(() => "badge");
		args[11] = (UICharPanel.delegateShowCharHandbook)(() => { });
		args[13] = (EventDelegate.Callback)(() => m_log.Add("one key"));
		args[14] = (EventDelegate.Callback)(() => m_log.Add("auto"));
		ui.Show(args);
	}

	static List<UIBagItem.ItemData> Items(int n)
	{
		// Builds n items with ids counting up from 501 and flag type equal to the index. Item 1
		// therefore has id 502, values 3 and 4 and flag type 1, which the exp test expects as
		// icon_502, quality 03, count 4 and piece3.
		return Enumerable.Range(0, n).Select(i => new UIBagItem.ItemData(501 + (uint)i, 3, 4, (UIBagItem.EItemFalgType)i)).ToList();
	}

	string Progress
	{
		get { return m_ui.m_ExpProgress.GetComponentInChildren<UILabel>().text; }
	}

	[Fact]
	public void ShowWiresButtonsGuideRunsLaterAndSettersFillLabels()
	{
		// The guide runs 0.3 s after Show: nothing is logged at 0.2 s, and by 0.4 s the guide is
		// logged first, ahead of every click.
		Host.Frame();
		Assert.All(m_ui.m_toggle, t => Assert.True(t.gameObject.activeSelf));
		Host.Run(0.2f);
		Assert.Empty(m_log);
		Host.Run(0.2f);
		// The one-key and auto buttons are children of the exp panel, which is switched on before
		// they are clicked.
		m_ui.m_ExpPanel.SetActive(true);
		foreach (Component c in new Component[] { m_ui.m_toggle[2], m_ui.m_btnClose, m_ui.m_btnOneKey, m_ui.m_btnAutoKey })
		{
			Scene.Click(c.gameObject);
		}
		Assert.Equal(new[] { "guide", "tab2", "close", "one key", "auto" }, m_log);

		m_ui.SetCharName("Lynx", 6);
		m_ui.SetGodUtensil2Name("Axe", 4);
		m_ui.SetLv("12");
		m_ui.SetExp("30", "100");
		m_ui.SetBattleForce("999");
		// A label that is still inactive reads as null, so this also shows that each setter
		// activates its label; the second god label gets the text.
		Assert.Equal(new[] { "Lynx", "Axe", "12", "30/100", "999" }, new[] { m_ui.m_CharName, m_ui.m_GodUtensil[1], m_ui.m_Lv, m_ui.m_Exp, m_ui.m_BattleForce }.Select(l => l.gameObject.activeSelf ? l.text : null));
		// The expected colours follow the number passed with each name: 6 gives the first colour
		// and 4 the second.
		Assert.Equal(new Color[] { new Color32(62, 137, 199, 255), new Color32(163, 73, 164, 255) }, new[] { m_ui.m_CharName.color, m_ui.m_GodUtensil[1].color });
	}

	[Fact]
	public void ExpPanelFillsAnimatesLevelsAndTheMaskClosesItThroughItsTweens()
	{
		m_ui.ShowExpPanel(Items(3), 12, "Lynx", 30, 100);
		UIBagItem item = m_ui.m_ExpItems[1];
		Assert.Equal(new[] { "Lynx", "uibox_itemquality03", "Atlas_Monsters", "icon_502", "4", "piece3", "T:CAHRPANEL_LVL12", "30/100" }, new[] { m_ui.m_roleName.text, item.m_Quality.spriteName, item.m_Icon.atlas.name, item.m_Icon.spriteName, item.m_Num.text, item.m_flag.spriteName, m_ui.m_ExpLv.text, Progress });
		Assert.True(m_ui.m_ExpPanel.activeSelf);

		// After one frame the progress label is mid-animation at 22/100. By 0.3 s later it shows
		// the final step, level 13 with MAX.
		m_ui.RefreshExpPanelData(Items(2), 12, "Lynx", 30, 100, "", new List<UICharPanel.LevelUpExpChangeData>
		{
			new UICharPanel.LevelUpExpChangeData(0, 100, 100, 12),
			new UICharPanel.LevelUpExpChangeData(0, -1, 0, 13),
		});
		Host.Frame();
		Assert.Equal("22/100", Progress);
		Host.Run(0.3f);
		Assert.Equal(new[] { "T:CAHRPANEL_LVL13", "MAX" }, new[] { m_ui.m_ExpLv.text, Progress });

		// Runs twice to show the panel can be closed and reopened more than once. A mask click
		// halves the scale by 0.1 s, and by 0.24 s the panel is hidden with its position reset;
		// ShowExpPanel then restores full scale.
		for (int round = 0; round < 2; round++)
		{
			Scene.Click(m_ui.m_expMask);
			Host.Run(0.1f);
			Assert.True(m_ui.m_ExpPanel.activeSelf);
			Assert.Equal(0.5f, m_ui.m_ExpPanel.transform.localScale.x, 2);
			Host.Run(0.14f);
			Assert.False(m_ui.m_ExpPanel.activeSelf);
			Assert.Equal(Vector3.zero, m_ui.m_ExpPanel.transform.localPosition);
			m_ui.ShowExpPanel(Items(1), 13, "Lynx", 5, 100);
			Host.Frame();
			Assert.Equal(Vector3.one, m_ui.m_ExpPanel.transform.localScale);
		}
	}
}
