/*
 * Drives one carnival reward row (UICarnivalItem) and the day list (UICarnivalProjectGrid) through
 * their setters and through simulated clicks and presses. The constructor builds the row's widget
 * tree once per test and points its four delegates at m_calls. Each test can then compare the
 * exact sequence of callbacks with a list of strings. Set feeds the row one element that holds a
 * single reward. Atlas lookups are redirected so that an icon's atlas name shows which atlas the
 * row asked for.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CarnivalTests : SceneTest
{
	/// <summary>
	/// Every row or list callback appends one line here. The asserts compare the whole list, so
	/// both order and count matter.
	/// </summary>
	List<string> m_calls = new List<string>();
	UICarnivalItem m_row;

	public CarnivalTests()
	{
		// The atlas returned for a name sits on an object named after that name, and the
		// atlas.name asserts read that name back.
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(Scene.Root(n), "");
		GameObject root = Scene.Root("Row");
		m_row = root.AddComponent<UICarnivalItem>();
		m_row.m_Button = Scene.Add<UIEventListener>(root, "Btn").gameObject;
		Scene.Add<UISprite>(root, "Btn");
		m_row.btn_Text = Scene.Add<UILabel>(root, "Btn/Label");
		m_row.text_title = Scene.Add<UILabel>(root, "Title");
		m_row.m_NotFinish = Scene.Add<UILabel>(root, "NotFinish");
		// Slot 0 has a listener and a sprite on the same object. Presses arrive through the
		// listener, and the quality frame is read from the sprite.
		m_row.m_ItemQuality.Add(Scene.Add<UIEventListener>(root, "Slot").gameObject);
		Scene.Add<UISprite>(root, "Slot");
		m_row.m_ItemIcon.Add(Scene.Add<UISprite>(root, "Slot/Icon"));
		m_row.m_ItemBg.Add(Scene.Add<UISprite>(root, "Slot/Bg"));
		m_row.m_ItemFlag.Add(Scene.Add<UISprite>(root, "Slot/Flag"));
		m_row.m_ItemNum.Add(Scene.Add<UILabel>(root, "Slot/Num"));
		m_row.m_VipNum.Add(Scene.Add<UILabel>(root, "Slot/Vip"));
		m_row.m_Star[0] = Scene.Add<UIStarLv>(root, "Slot/Stars");
		m_row.m_Star[0].m_Stars = new[] { Scene.Add<UISprite>(root, "Slot/Stars/0"), Scene.Add<UISprite>(root, "Slot/Stars/1"), Scene.Add<UISprite>(root, "Slot/Stars/2") };
		// Each callback records its kind together with the element guid (7 in Set) or the id it
		// was handed.
		m_row.m_delegateGoto = d => m_calls.Add("goto " + d.m_guid);
		m_row.m_delegateReceive = d => m_calls.Add("receive " + d.m_guid);
		m_row.m_delegateRecharge = id => m_calls.Add("recharge " + id);
		m_row.m_delegateClick = (id, b) => m_calls.Add("press " + id + " " + b);
	}

	/// <summary>
	/// Builds one element with guid 7 and one reward with id 77 of the given type and flag. The
	/// other reward arguments are the same in every test.
	/// </summary>
	void Set(UICarnivalItem.EBtnState state, ERewardType type, UIBagItem.EItemFalgType flag)
	{
		UICarnivalItem.CRewardStruct reward = new UICarnivalItem.CRewardStruct((uint)type, 77, "2", "b", 5, 2, UIBagItem.EItemBgType.Normal, flag);
		m_row.SetUIData(new UICarnivalItem.CElementStruct(7, 1, 1, "Log in", state, new List<UICarnivalItem.CRewardStruct> { reward }));
	}

	[Fact]
	public void SideListSelectsByGuidAndRowShowsRewardsAndReportsClicks()
	{
		GameObject side = Scene.Root("Side");
		Scene.Add<UIGrid>(side, "Grid");
		UICarnivalProject day = Scene.Add<UICarnivalProject>(side, "Grid/Day");
		day.text_proname = Scene.Add<UILabel>(side, "Grid/Day/Name");
		day.m_select = Scene.Child(side, "Grid/Day/Select");
		day.m_redpoint = Scene.Child(side, "Grid/Day/Red");
		day.project = Scene.Add<UIEventListener>(side, "Grid/Day/Btn").gameObject;
		Scene.Add<BoxCollider>(side, "Grid/Day/Btn");
		UICarnivalProjectGrid grid = side.AddComponent<UICarnivalProjectGrid>();
		// The selection callback has to call SelectActive itself. A click on the day that is
		// already selected is expected not to be reported again, so two clicks on day 2 log one
		// entry.
		grid.m_delegateSe = (id, mark) => { m_calls.Add("select " + id); grid.SelectActive(id); };
		grid.AddGridItem(new List<UICarnivalProject.CElementStruct> { new UICarnivalProject.CElementStruct(1, "Day 1", false), new UICarnivalProject.CElementStruct(2, "Day 2", true) });
		// Grid items are expected under Grid, named by their ids 1 and 2.
		Transform one = grid.transform.Find("Grid/1"), two = grid.transform.Find("Grid/2");
		Scene.Click(two.Find("Btn").gameObject);
		Scene.Click(two.Find("Btn").gameObject);

		Assert.True(two.Find("Select").gameObject.activeSelf);
		Assert.False(one.Find("Select").gameObject.activeSelf);
		// Selecting day 1 must clear day 2's marker, so at most one Select child is active.
		Scene.Click(one.Find("Btn").gameObject);
		Assert.False(two.Find("Select").gameObject.activeSelf);

		Set(UICarnivalItem.EBtnState.EReceive, ERewardType.Command, UIBagItem.EItemFalgType.Stone);
		Scene.Click(m_row.m_Button);
		// A Command reward with the Stone flag is expected to report the press id 77+3 and to show
		// the piece3 flag sprite.
		Scene.Press(m_row.m_ItemQuality[0], true);

		Assert.Equal(new[] { "select 2", "select 1", "receive 7", "press 77+3 True" }, m_calls);
		Assert.Equal("uibtn2_normal", m_row.m_Button.GetComponent<UISprite>().spriteName);
		Assert.Equal("T:CARNIVAL_RECEIVE", m_row.btn_Text.text);
		Assert.Equal("Atlas_Monsters", m_row.m_ItemIcon[0].atlas.name);
		Assert.Equal("uibox_itemquality02", m_row.m_ItemQuality[0].GetComponent<UISprite>().spriteName);
		Assert.Equal("piece3", m_row.m_ItemFlag[0].spriteName);
		Assert.False(m_row.m_Star[0].m_Stars[2].gameObject.activeSelf);
	}

	[Theory]
	[InlineData(ERewardType.Item, UIBagItem.EItemFalgType.Normal, "109006+2", "03", "Atlas_Items", "")]
	[InlineData(ERewardType.Partner, UIBagItem.EItemFalgType.Normal, "77+4", "02", "Atlas_Monsters", "")]
	[InlineData(ERewardType.VIP, UIBagItem.EItemFalgType.Normal, "Slot", "04", "UIButton", "VIP5")]
	public void EachRewardTypePicksItsFrameAtlasAndPressId(ERewardType type, UIBagItem.EItemFalgType flag, string id, string quality, string atlas, string vip)
	{
		Set(UICarnivalItem.EBtnState.EReceive, type, flag);
		// A release (false) is sent, so for rewards that report presses the logged entry ends in
		// False.
		Scene.Press(m_row.m_ItemQuality[0], false);

		Assert.Equal(id, m_row.m_ItemQuality[0].name);
		Assert.Equal("uibox_itemquality" + quality, m_row.m_ItemQuality[0].GetComponent<UISprite>().spriteName);
		Assert.Equal(atlas, m_row.m_ItemIcon[0].atlas.name);
		// VIP rewards put their text in the VIP label, leave the count label empty, keep the slot
		// named Slot and report no press. The other types show the count 5 and rename the slot to
		// their press id.
		Assert.Equal(vip == "" ? "5" : "", m_row.m_ItemNum[0].text);
		Assert.Equal(vip, m_row.m_VipNum[0].text);
		Assert.Equal(vip == "" ? new[] { "press " + id + " False" } : new string[0], m_calls);
	}

	[Theory]
	[InlineData(UICarnivalItem.EBtnState.EGoto, "uibtn3_normal", "T:CARNIVAL_GOTO", "goto 7")]
	[InlineData(UICarnivalItem.EBtnState.ERecharge, "uibtn2_normal", "T:CARNIVAL_RECHARGE", "recharge 7")]
	[InlineData(UICarnivalItem.EBtnState.ENotFinish, null, "T:UICARNIVAL_NODONE", null)]
	[InlineData(UICarnivalItem.EBtnState.EFinished, null, "T:UICARNIVAL_DONE", null)]
	public void EachStateShowsItsButtonOrLabel(UICarnivalItem.EBtnState state, string sprite, string text, string call)
	{
		// The literal 0 converts implicitly to the flag enum. The flag plays no part in the button
		// checks.
		Set(state, ERewardType.Item, 0);
		Scene.Click(m_row.m_Button);

		// Goto and Recharge show the button with their own sprite. NotFinish and Finished hide the
		// button and show the m_NotFinish label instead, so the click on the hidden button logs
		// nothing.
		Assert.Equal(sprite != null, m_row.m_Button.activeSelf);
		Assert.Equal(sprite == null, m_row.m_NotFinish.gameObject.activeSelf);
		Assert.Equal(text, sprite != null ? m_row.btn_Text.text : m_row.m_NotFinish.text);
		Assert.Equal(sprite ?? "", sprite != null ? m_row.m_Button.GetComponent<UISprite>().spriteName : "");
		Assert.Equal(call == null ? new string[0] : new[] { call }, m_calls);
	}
}
