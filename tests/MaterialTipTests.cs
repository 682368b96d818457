// UIMaterialTip lays out its buttons by UIState, fills by item type and flag, expands, and floats texts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MaterialTipTests : SceneTest
{
	readonly List<string> m_log = new List<string>();
	readonly GameObject m_root;
	readonly UIMaterialTip m_tip;

	T A<T>(string path) where T : Component
	{
		return Scene.Add<T>(m_root, "Container/Sprite/" + path);
	}

	/// <summary>
	/// "UIMSSHOP_HAS" resolves to "Owned %d", and every other id to "T:" plus the id. The can-equip
	/// delegate accepts only id 7, and only id 42 has sub-materials.
	/// </summary>
	public MaterialTipTests()
	{
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		UILogicHelper.m_delegateGetUIStringById = id => id == "UIMSSHOP_HAS" ? "Owned %d" : "T:" + id;
		m_root = Scene.Root("MaterialTip");
		m_root.SetActive(false);
		m_root.AddComponent<TweenScale>();
		var tip = m_tip = m_root.AddComponent<UIMaterialTip>();
		tip.m_Quality = A<UISprite>("quality");
		tip.m_Item = A<UISprite>("Icon");
		tip.m_iconBG = A<UISprite>("iconbg");
		tip.m_Flag = A<UISprite>("flag");
		tip.m_ItemName = A<UILabel>("itemname");
		tip.m_Lv = A<UILabel>("requireLV");
		tip.m_Num = A<UILabel>("possess/num");
		tip.m_possess = tip.m_Num.transform.parent.gameObject;
		tip.m_Attr = A<UILabel>("Scroll View/attrbg/attr");
		tip.m_AttrBg = tip.m_Attr.transform.parent.gameObject;
		tip.m_AttrBg.transform.localPosition = new Vector3(0, -20, 0);
		tip.m_Desc = A<UILabel>("Scroll View/desc");
		A<UIScrollView>("Scroll View");
		tip.m_BtnMergeFormular = A<UILabel>("Merge/Label").transform.parent.gameObject;
		tip.m_BtnEquip = A<UIButton>("Equip").gameObject;
		tip.m_BtnOK = A<Transform>("OK").gameObject;
		tip.m_BtnClose = A<Transform>("Close").gameObject;
		tip.m_btnDis = A<UILabel>("Dis");
		tip.m_btnStrong = A<UILabel>("Strong");
		tip.m_Txt_effect = A<TweenAlpha>("Effects/txt").gameObject;
		tip.m_Txt_effect.AddComponent<TweenPosition>();
		tip.m_Txt_effect.AddComponent<UILabel>();
		m_root.SetActive(true);
		tip.m_delegateClose = () => m_log.Add("close");
		tip.m_delegateExFuc = () => m_log.Add("expand");
		tip.m_delegateCanEquip = id => id == 7;
		tip.m_delegateGetSubMaterial = id => id == 42 ? new List<uint> { 5 } : new List<uint>();
		tip.Init();
	}

	/// <summary>
	/// Every item gets the same data: attribute "Atk+5", description "Shiny", icon 900, quality 4,
	/// level 10 and count 3. A fresh Guid is used each time.
	/// </summary>
	void Set(uint id, string name, UIMaterialTip.UIState state, uint type = 0, UIBagItem.EItemFalgType flag = 0)
	{
		m_tip.SetUIData(new UIMaterialTip.ItemData(Guid.NewGuid(), id, name, "Atk+5", "Shiny", 900, 4, 10, 3), state, type, flag);
	}

	/// <summary>
	/// One digit per object, 1 when active: possess, OK, merge and equip, in that order. "1010"
	/// means possess and merge are shown.
	/// </summary>
	string Buttons()
	{
		return string.Join("", new[] { m_tip.m_possess, m_tip.m_BtnOK, m_tip.m_BtnMergeFormular, m_tip.m_BtnEquip }.Select(b => b.activeSelf ? 1 : 0));
	}

	string MergeLabel
	{
		get { return m_tip.m_BtnMergeFormular.GetComponentInChildren<UILabel>().text; }
	}

	[Fact]
	public void MergeTipExpandsIntoTheCraftingSide()
	{
		Transform box = m_root.transform.Find("Container/Sprite");
		// After Init the root's TweenScale is expected disabled and the box at (0, −36).
		Assert.False(m_root.GetComponent<TweenScale>().enabled);
		Assert.Equal(new Vector3(0, -36, 0), box.localPosition);
		Assert.Equal("T:ROLEATTRIBUTE_STRONG", m_tip.m_btnStrong.text);

		Set(42, "Iron", UIMaterialTip.UIState.Merge, 0, UIBagItem.EItemFalgType.Fragment);
		// "%d" becomes the count in colour, "[ffb42e]3[-]". The level text is expected red, the
		// Fragment flag shows "piece", and id 42 with sub-materials gets the "T:HECHENGGONGSHI"
		// label.
		Assert.Equal(new[] { "uibox_itemquality04", "Atlas_Items", "900", "Iron", "Atk+5", "Shiny", "Owned [ffb42e]3[-]", "T:NEED_PLAYER_LVL10", "piece", "T:HECHENGGONGSHI" },
			new[] { m_tip.m_Quality.spriteName, m_tip.m_Item.atlas.name, m_tip.m_Item.spriteName, m_tip.m_ItemName.text, m_tip.m_Attr.text, m_tip.m_Desc.text, m_tip.m_Num.text, m_tip.m_Lv.text, m_tip.m_Flag.spriteName, MergeLabel });
		// Quality 4 is expected to colour the name (163, 73, 164).
		Assert.Equal(new Color[] { new Color32(163, 73, 164, 255), Color.red }, new[] { m_tip.m_ItemName.color, m_tip.m_Lv.color });
		Assert.True(m_tip.m_Lv.gameObject.activeSelf);
		Assert.Equal("1010", Buttons());

		// The merge click calls the expand delegate, switches the buttons to "1001" and shifts the
		// box to x −255. Its equip button is disabled because the can-equip delegate rejects 42.
		Scene.Click(m_tip.m_BtnMergeFormular);
		Assert.Equal("1001", Buttons());
		Assert.False(m_tip.m_BtnEquip.GetComponent<UIButton>().isEnabled);
		Assert.Equal(new Vector3(-255, 0, 0), box.localPosition);
		Scene.Click(m_tip.m_BtnClose);
		Assert.Equal(new[] { "expand", "close" }, m_log);
	}

	[Theory]
	[InlineData(1u, "Axe+2", UIMaterialTip.UIState.OK, "uibox_sqquality04_2", "Atlas_Old")]
	[InlineData(2u, "Axe", UIMaterialTip.UIState.GodUtensilTip, "uibox_sqquality04", "Atlas_Old")]
	[InlineData(7u, "Axe+2", UIMaterialTip.UIState.OK, "uibox_itemquality04", "Atlas_Items")]
	public void ItemTypesPickFrameAndAtlas(uint type, string name, UIMaterialTip.UIState state, string frame, string atlas)
	{
		// Each case starts with the Totem item type and "Atlas_Old" on the icon. Types 1 and 2
		// keep that atlas with a "uibox_sqquality04" frame, and the first case also adds "_2".
		// Type 7 expects the item frame and "Atlas_Items". Stone's flag sprite is "piece3".
		m_tip.m_itemType = UIMaterialTip.ItemType.Totem;
		m_tip.m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Old");
		Set(3, name, state, type, UIBagItem.EItemFalgType.Stone);
		Assert.Equal(frame + atlas + "piece3", m_tip.m_Quality.spriteName + m_tip.m_Item.atlas.name + m_tip.m_Flag.spriteName);
		Assert.Equal(state == UIMaterialTip.UIState.OK ? "1100" : "0100", Buttons());
		Scene.Click(m_tip.m_BtnOK);
		Assert.Equal(new[] { "close" }, m_log);
	}

	[Fact]
	public void EquipableHidesLevelAndUncraftableOffersSources()
	{
		// The equipable ring hides the level label. The zero flag is expected to show sprite "0".
		Set(7, "Ring", UIMaterialTip.UIState.CanEquip);
		Assert.False(m_tip.m_Lv.gameObject.activeSelf);
		Assert.Equal("0", m_tip.m_Flag.spriteName);
		Assert.Equal("1001", Buttons());
		// Id 8 has no sub-materials, so the merge button carries the "T:HUOQUTUJING" label
		// instead.
		Set(8, "Ore", UIMaterialTip.UIState.Merge);
		Assert.Equal("T:HUOQUTUJING", MergeLabel);
	}

	[Fact]
	public void TotemUpdateWithoutStatsMovesTheDescriptionUp()
	{
		// An empty attribute string hides the attribute background and moves the description to
		// that background's (0, −20), the position set in the constructor.
		m_tip.update_totemui(new UIMaterialTip.ItemData(Guid.Empty, 9, "Totem", "", "Carved", 77, 5, 0, 0));
		Assert.Equal(new[] { "uibox_bg2", "uibox_itemquality05", "77", "Carved" }, new[] { m_tip.m_iconBG.spriteName, m_tip.m_Quality.spriteName, m_tip.m_Item.spriteName, m_tip.m_Desc.text });
		Assert.False(m_tip.m_AttrBg.activeSelf);
		Assert.Equal(new Vector3(0, -20, 0), m_tip.m_Desc.transform.localPosition);
	}

	[Fact]
	public void AttributeChangesFloatUpOneByOne()
	{
		Transform fx = m_tip.m_Txt_effect.transform.parent;
		// Lists the texts of the clones under Effects. Skip(1) drops the first child, which is the
		// template label.
		Func<string> shown = () => string.Join(",", fx.Cast<Transform>().Skip(1).Select(t => t.GetComponent<UILabel>().text));
		// The two parts split at ';' appear one after another: the first after one frame, both by
		// 0.3 s. The first is gone by 1.2 s and none remain by 1.6 s.
		m_tip.SetAttrChangeStr("Atk+5;Def+3");
		Host.Frame();
		Assert.Equal("Atk+5", shown());
		Host.Run(0.3f);
		Assert.Equal("Atk+5,Def+3", shown());
		Host.Run(0.9f);
		Assert.Equal("Def+3", shown());
		Host.Run(0.4f);
		Assert.Equal("", shown());
	}
}
