// UIUpgradeRankResult.ResetData per EResultType with UIHeadImg, UIStarLv and UIUpRankAtrrGrid; OK closes.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class UpgradeResultTests : SceneTest
{
	readonly UIUpgradeRankResult m_ui;

	/// <summary>
	/// Adds a component of type T at the given path under the panel root.
	/// </summary>
	T A<T>(string path) where T : Component
	{
		return Scene.Add<T>(m_ui.gameObject, path);
	}

	public UpgradeResultTests()
	{
		// The atlas hook makes an atlas under a shared root, named as requested. Checking
		// atlas.name shows which atlas was asked for.
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject root = Scene.Root("UpgradeResult");
		// The root stays inactive while the fields are wired, so the panel's start-up runs only
		// after wiring.
		root.SetActive(false);
		var ui = m_ui = root.AddComponent<UIUpgradeRankResult>();
		ui.m_HeadImg = new UIHeadImg[2];
		for (int i = 0; i < 2; i++)
		{
			var head = ui.m_HeadImg[i] = A<UIHeadImg>("Head" + i);
			head.m_PartnerIcon = A<UISprite>("Head" + i + "/icon");
			head.m_PartnerColor = A<UISprite>("Head" + i + "/frame");
			head.m_StarLv = A<UIStarLv>("Head" + i + "/stars");
			head.m_StarLv.m_Stars = Enumerable.Range(0, 3).Select(s => A<UISprite>("Head" + i + "/stars/" + s)).ToArray();
		}
		// Adds the template attribute row: four labels under Attrs/grid/property, in the order
		// before, to, after, name.
		foreach (string part in new[] { "before", "to", "after", "name" })
		{
			A<UILabel>("Attrs/grid/property/" + part);
		}
		A<UIGrid>("Attrs/grid");
		A<UIScrollView>("Attrs");
		ui.m_AttrChange = A<UIUpRankAtrrGrid>("Attrs");
		ui.m_btnOK = A<UIEventListener>("OK").gameObject;
		ui.m_TitleUp = A<UILabel>("Title");
		ui.m_preName = A<UILabel>("PreName");
		ui.m_curName = A<UILabel>("CurName");
		ui.m_unlockSkill = A<UILabel>("Unlock");
		foreach (UILabel label in new[] { ui.m_preName, ui.m_curName, ui.m_unlockSkill })
		{
			label.gameObject.SetActive(false);
		}
		root.SetActive(true);
	}

	/// <summary>
	/// Two heads, (11, 3, 2) and (12, 6, 3), and two attribute rows. The names and skill are
	/// optional.
	/// </summary>
	static UIUpgradeRankResult.ResultData Data(string[] names = null, string skill = null)
	{
		return new UIUpgradeRankResult.ResultData(new[] { new UIHeadImg.PartnerData(11, 3, 2), new UIHeadImg.PartnerData(12, 6, 3) },
			new List<string[]> { new[] { "100", "150", "Atk" }, new[] { "5", "0", "Def" } }, names, skill);
	}

	/// <summary>
	/// Joins the texts of the active labels of each active grid row with spaces.
	/// GetComponentsInChildren skips inactive labels by default.
	/// </summary>
	string[] Rows()
	{
		return m_ui.m_AttrChange.transform.Find("grid").Cast<Transform>().Where(t => t.gameObject.activeSelf)
			.Select(t => string.Join(" ", t.GetComponentsInChildren<UILabel>().Select(l => l.text))).ToArray();
	}

	[Fact]
	public void PartnerLevelUpFillsHeadsAndRowsAndOkCloses()
	{
		int closed = 0;
		m_ui.m_delegateClose = () => closed++;
		m_ui.ResetData(Data(), UIUpgradeRankResult.EResultType.PartnerLvlUp);
		UIHeadImg after = m_ui.m_HeadImg[1];
		// Head 1 uses icon_12 from Atlas_Monsters, and its frame number 06 matches its data value
		// 6.
		Assert.Equal(new[] { "icon_12", "Atlas_Monsters", "uibox_itemquality06", "T:GODUP_TITLE" }, new[] { after.m_PartnerIcon.spriteName, after.m_PartnerIcon.atlas.name, after.m_PartnerColor.spriteName, m_ui.m_TitleUp.text });
		// Head 0's third value is 2, so two of its three stars are on.
		Assert.Equal(new[] { true, true, false }, m_ui.m_HeadImg[0].m_StarLv.m_Stars.Select(s => s.gameObject.activeSelf));
		// In "100  150 Atk" the empty to label makes the double space. For 5 to 0, only two labels
		// are left active, giving "5 Def".
		Assert.Equal(new[] { "100  150 Atk", "5 Def" }, Rows());
		Scene.Click(m_ui.m_btnOK);
		Assert.Equal(1, closed);
	}

	[Fact]
	public void GodUtensilUsesItemIconsAndLevelledFramesWithoutStars()
	{
		m_ui.ResetData(Data(new[] { "Sword+2", "Sword" }), UIUpgradeRankResult.EResultType.GodUtensilLvlUp);
		UIHeadImg[] h = m_ui.m_HeadImg;
		// The item atlas is used with the id as the sprite name. The before frame carries a _2
		// suffix and the after frame has none.
		Assert.Equal(new[] { "Atlas_Items", "11", "uibox_sqquality03_2", "uibox_sqquality06" }, new[] { h[0].m_PartnerIcon.atlas.name, h[0].m_PartnerIcon.spriteName, h[0].m_PartnerColor.spriteName, h[1].m_PartnerColor.spriteName });
		Assert.All(h[1].m_StarLv.m_Stars, s => Assert.False(s.gameObject.activeSelf));
		// Names are given but stay hidden for this type.
		Assert.False(m_ui.m_preName.gameObject.activeSelf);
		Assert.Equal(2, Rows().Length);
	}

	[Theory]
	[InlineData(UIUpgradeRankResult.EResultType.RoleBlessLvlUp, "T:GODUP_TITLE", "Skill: Roar")]
	[InlineData(UIUpgradeRankResult.EResultType.BreakLvlUp, "T:BREAKUP_TITLE", null)]
	public void BlessAndBreakNeedTwoHeadsAndShowColouredNamesTitleAndSkill(UIUpgradeRankResult.EResultType type, string title, string skill)
	{
		// The skill label is turned on first so a later hide can be seen.
		m_ui.m_unlockSkill.gameObject.SetActive(true);
		UIUpgradeRankResult.ResultData one = Data(new[] { "Lynx", "Lynx II" });
		// With only one head the call is expected to fill nothing: the title stays empty and there
		// are no rows.
		one.m_HeadImgData = one.m_HeadImgData.Take(1).ToArray();
		m_ui.ResetData(one, type);
		Assert.Equal("", m_ui.m_TitleUp.text);
		Assert.Empty(Rows());
		m_ui.ResetData(Data(new[] { "Lynx", "Lynx II" }, skill), type);
		Assert.Equal(new[] { "Lynx", "Lynx II", title }, new[] { m_ui.m_preName.text, m_ui.m_curName.text, m_ui.m_TitleUp.text });
		// The partner qualities 3 and 6 fold to 2 and 3, and these colours are the quality-table
		// colours for 2 and 3.
		Assert.Equal(new Color[] { new Color32(72, 179, 72, 255), new Color32(62, 137, 199, 255) }, new[] { m_ui.m_preName.color, m_ui.m_curName.color });
		Assert.True(m_ui.m_curName.gameObject.activeSelf);
		// The skill label is shown, with the skill text, only when a skill is given.
		Assert.Equal((skill != null) + (skill ?? ""), m_ui.m_unlockSkill.gameObject.activeSelf + m_ui.m_unlockSkill.text);
		Assert.Equal(2, Rows().Length);
	}
}
