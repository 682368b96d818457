/*
 * Checks UIDuplicateInfoBox's Init, Show, SetCountNum and UpdateTitan against a box built once per
 * test under a BG child. For CHILESE_NUMS the string lookup returns a pipe-separated list of
 * numeral names, n0 to n10. For any other key it returns T: plus the key, so both count words like
 * n7 and keys can be read back directly. Data builds a dungeon with two reward items, a power of
 * 6, and the chosen stars and attempts. Show then decides which of the stars, sweep buttons, tip
 * and start text appear.
 */
using System.Collections.Generic;
using CustomData_ZX;
using UnityEngine;
using Xunit;

public class DungeonInfoBoxTests : SceneTest
{
	UIDuplicateInfoBox m_box;
	List<string> m_calls = new List<string>();

	public DungeonInfoBoxTests()
	{
		UILogicHelper.m_delegateGetUIStringById = id => id == "CHILESE_NUMS" ? "n0|n1|n2|n3|n4|n5|n6|n7|n8|n9|n10" : "T:" + id;
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(Scene.Root(n), "");
		GameObject bg = Scene.Child(Scene.Root(), "BG");
		// The component goes on BG's parent because Text and the labels that Init fills are found
		// under BG by path.
		UIDuplicateInfoBox b = m_box = bg.transform.parent.gameObject.AddComponent<UIDuplicateInfoBox>();
		foreach (string path in new[] { "normaldup/btn_Start/Label", "Info/power", "Info/monster/Label", "Info/item/Label", "normaldup/Clear/btn_Clear_1/Label" })
		{
			L(bg, path);
		}
		b.m_btnStart = Scene.Add<UIButton>(bg, "normaldup/btn_Start");
		b.m_ClearOnce = Scene.Add<UIButton>(bg, "normaldup/Clear/btn_Clear_1");
		b.m_Clear = Scene.Add<UIButton>(bg, "normaldup/Clear/btn_Clear");
		b.m_ClearBtn_Text = L(bg, "normaldup/Clear/btn_Clear/Label");
		b.m_normalDupBtn = Scene.Child(bg, "normaldup");
		b.m_factionDupBtn = Scene.Child(bg, "factiondup");
		b.m_countLabel = L(bg, "countLabel");
		b.m_count = L(bg, "count");
		b.m_title = L(bg, "Title");
		b.m_description = L(bg, "desc");
		b.m_power = L(bg, "Info/power/Num");
		b.m_monsterStr = L(bg, "Info/monster/Name");
		b.m_tishi = L(bg, "Tip");
		b.m_tishi.gameObject.SetActive(false);
		for (int i = 0; i < 6; i++)
		{
			// Each item's component, quality sprite and listener share one object named by its
			// index, so a press logs that index.
			b.m_items[i] = Scene.Add<UITreasureBoxItem>(bg, "Info/item/" + i);
			b.m_items[i].m_Quality = Scene.Add<UISprite>(bg, "Info/item/" + i);
			b.m_items[i].m_Icon = Scene.Add<UISprite>(bg, "Info/item/" + i + "/Icon");
			Scene.Add<UIEventListener>(bg, "Info/item/" + i);
		}
		for (int i = 0; i < 3; i++)
		{
			b.m_stars[i] = Scene.Add<UISprite>(bg, "Stars/" + i);
		}
		// Init takes ten strings. The seventh holds a ? that is replaced by a numeral name, n10
		// right after Init.
		b.Init((go, p) => m_calls.Add("press " + go.name + " " + p), new List<string> { "Start", "Power", "Count", "Monsters", "Drops", "Sweep 1", "Sweep ? times", "Challenge", "Prepare", "Unlimited" });
	}

	static UILabel L(GameObject go, string path) { return Scene.Add<UILabel>(go, path); }

	static UIDuplicateInfoBox.DuplicateData Data(uint stars, uint max, uint used, string monster = "Goblin")
	{
		List<UITreasureBoxItem.TreasureBoxItemData> items = new List<UITreasureBoxItem.TreasureBoxItemData>
		{
			new UITreasureBoxItem.TreasureBoxItemData(1, 2, 1, 501, 3),
			new UITreasureBoxItem.TreasureBoxItemData(2, 2, 1, 502, 2),
		};
		// Stars, 6 as the power, max and used attempts, the two items and the monster name fill
		// their slots here, and the other arguments stay fixed.
		return new UIDuplicateInfoBox.DuplicateData("Cave", "Deep", stars, 6, max, used, true, items, null, monster);
	}

	string Text(string path)
	{
		return m_box.transform.Find("BG/" + path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void InitFillsTheLabelsAndAThreeStarDungeonOffersSweeps()
	{
		Assert.Equal("Sweep n10 times", m_box.m_ClearBtn_Text.text);
		// The first Show has an empty monster name. The asserts check the result of the second
		// call, with three stars and Goblin.
		m_box.Show(Data(2, 10, 3, ""), UIDuplicateInfoBox.EInfoBoxType.DUP, "Get three stars", "Locked", true);
		m_box.Show(Data(3, 10, 3), UIDuplicateInfoBox.EInfoBoxType.DUP, "Get three stars", "Locked", true);
		Scene.Press(m_box.m_items[1].gameObject, true);

		Assert.Equal(new[] { "press 1 True" }, m_calls);
		Assert.Equal("Power", Text("Info/power"));
		Assert.Equal("Sweep 1", Text("normaldup/Clear/btn_Clear_1/Label"));
		Assert.Equal("6", m_box.m_power.text);
		// Ten allowed and three used leave 7, shown as 7/10 and as n7 in the sweep text.
		Assert.Equal("Sweep n7 times", m_box.m_ClearBtn_Text.text);
		Assert.Equal("7/10", m_box.m_count.text);
		// Only two items are given, so slots 2 to 5 are hidden.
		Assert.False(m_box.m_items[2].gameObject.activeSelf);
		Assert.True(m_box.m_ClearOnce.gameObject.activeSelf && m_box.m_Clear.gameObject.activeSelf);
		Assert.Equal("T:UIDUPLICATE_STARTDUP", Text("normaldup/btn_Start/Label"));
		Assert.Equal("ui_star_yellow", m_box.m_stars[2].spriteName);
		Assert.False(m_box.m_tishi.gameObject.activeSelf);
		Assert.True(m_box.m_monsterStr.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(2u, true, 3u, "Get three stars", "T:UIDUPLICATE_STARTDUP")]
	[InlineData(3u, false, 3u, "Locked", "T:UIDUPLICATE_STARTDUP")]
	[InlineData(3u, true, 10u, null, "T:UIDUPLICATE_BUYCOUNT")]
	public void SweepsNeedThreeStarsAnOpenDungeonAndAttemptsLeft(uint stars, bool open, uint used, string tip, string start)
	{
		// Sweeps hide in three cases. Below 3 stars, the tip shows the three-star text. When the
		// dungeon is closed, it shows the locked text. When no attempts are left, the tip stays
		// hidden and the start button switches to the buy-count text.
		m_box.Show(Data(stars, 10, used), UIDuplicateInfoBox.EInfoBoxType.DUP, "Get three stars", "Locked", open);

		Assert.False(m_box.m_ClearOnce.gameObject.activeSelf || m_box.m_Clear.gameObject.activeSelf);
		Assert.Equal(start, Text("normaldup/btn_Start/Label"));
		Assert.Equal(tip != null, m_box.m_tishi.gameObject.activeSelf);
		Assert.Equal(tip ?? "", m_box.m_tishi.text);
		Assert.Equal(stars == 3 ? "ui_star_yellow" : "ui_star_blank", m_box.m_stars[2].spriteName);
	}

	[Theory]
	[InlineData(UIDuplicateInfoBox.EInfoBoxType.LOSTTITANFRIEND, 10u, "3/10")]
	[InlineData(UIDuplicateInfoBox.EInfoBoxType.LOSTTEMPLE, 0u, "Unlimited")]
	public void OtherTypesHideStarsAndSweeps(UIDuplicateInfoBox.EInfoBoxType type, uint max, string count)
	{
		m_box.Show(Data(3, max, 3, ""), type);

		// These types hide the stars, sweeps and monster name. LOSTTITANFRIEND shows used/max as
		// 3/10, where DUP shows the remaining count. LOSTTEMPLE with a max of 0 shows the
		// Unlimited string.
		Assert.Equal(count, m_box.m_count.text);
		Assert.False(m_box.m_stars[0].gameObject.activeSelf);
		Assert.False(m_box.m_ClearOnce.gameObject.activeSelf || m_box.m_Clear.gameObject.activeSelf);
		Assert.False(m_box.m_monsterStr.gameObject.activeSelf);
		// SetCountNum writes the pair directly as 0/5.
		m_box.SetCountNum(0, 5);
		Assert.Equal("0/5", m_box.m_count.text);
		Assert.Equal("Sweep n3 times", m_box.m_ClearBtn_Text.text);
	}

	[Theory]
	[InlineData((byte)0, null)]
	[InlineData((byte)1, "Challenge")]
	[InlineData((byte)2, "Prepare")]
	public void UpdateTitanShowsHealthAndOpensStartOnlyWhenReady(byte state, string shown)
	{
		GameObject boss = Scene.Child(m_box.gameObject, "BG/Boss");
		m_box.m_Boss_hp = Scene.Add<UISlider>(boss, "hp");
		m_box.m_Boss_hp_text = L(boss, "hp/Text");
		m_box.m_titanState = L(boss, "State");
		m_box.m_titanName = L(boss, "Name");
		Scene.Add<UISprite>(boss, "icon/icon");
		Scene.Child(boss, "icon/tag").SetActive(false);
		m_box.m_titanBossIcon = Scene.Add<UIIconComponent>(Scene.Add<UISprite>(boss, "icon").gameObject, "");
		// 0.456 is shown as 45%, so the fraction is truncated rather than rounded.
		m_box.UpdateTitan(0.456f, "Titan", new IconData(7, 70, 4), state);

		Assert.Equal("45%", m_box.m_Boss_hp_text.text);
		Assert.True(boss.transform.Find("icon/tag").gameObject.activeSelf);
		Assert.Equal(shown != null, m_box.m_titanState.gameObject.activeSelf);
		Assert.Equal(shown ?? "", m_box.m_titanState.text);
		// State 0 hides the state label and enables start. States 1 and 2 show Challenge or
		// Prepare and disable start.
		Assert.Equal(shown == null, m_box.m_btnStart.isEnabled);
	}
}
