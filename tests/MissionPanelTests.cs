/*
 * Builds a mission panel whose List/Grid holds one "BG" template carrying MissionItem, Item and
 * MainMissItem at once, all sharing the same labels and sprites, so a single template serves
 * daily, achievement and main-story rows. Each test fills the grid through one panel method and
 * reads the resulting clones by child index, where child 0 is the template. Clicks reach m_calls
 * through the delegates set on MissionGrid. The fortress test builds its own grid and template
 * under "Fortress".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MissionPanelTests : SceneTest
{
	UIMissionComponent m_panel;
	List<string> m_calls = new List<string>();

	public MissionPanelTests()
	{
		// Every atlas name gets a new root holding a UIAtlas.
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(Scene.Root(n), "");
		m_panel = Scene.Add<UIMissionComponent>(Scene.Root(), "");
		GameObject list = Scene.Child(m_panel.gameObject, "List"), bg = Scene.Child(list, "Grid/BG");
		list.AddComponent<UIScrollView>();
		Scene.Add<UIGrid>(list, "Grid").arrangement = UIGrid.Arrangement.Vertical;
		Scene.Add<Uigroid_animation>(list, "Grid");
		bg.AddComponent<UIEventListener>();
		MissionItem m = bg.AddComponent<MissionItem>();
		Item a = bg.AddComponent<Item>();
		MainMissItem s = bg.AddComponent<MainMissItem>();
		m.text_mission = a.text_mission = s.text_mission = L(bg, "mission");
		m.text_demand = a.text_demand = s.text_demand = L(bg, "demand");
		m.text_schedule = a.text_schedule = L(bg, "schedule");
		m.btn_goto = s.btn_goto = S(bg, "goto");
		Scene.Add<UIEventListener>(bg, "goto");
		m.text_goto = L(bg, "goto/Label");
		m.btn_receive = S(bg, "receive");
		m.btn_received = S(bg, "received");
		// Three reward slots are built. MissionItem gets all three, while Item and MainMissItem
		// get quality, icon and count entries only for the first two.
		for (int i = 0; i < 3; i++)
		{
			UILabel name = L(bg, "r" + i), num = L(bg, "q" + i + "/num");
			UISprite gold = S(bg, "r" + i + "/gold"), exp = S(bg, "r" + i + "/icon"), q = S(bg, "q" + i), icon = S(bg, "q" + i + "/icon");
			m.m_rewardname.Add(name); a.t_reward.Add(name); s.t_reward.Add(name);
			m.m_goldIcon.Add(gold); a.goldicon.Add(gold); s.goldicon.Add(gold);
			m.m_itemIcon.Add(exp); a.itemicon.Add(exp); s.itemicon.Add(exp);
			m.m_itemquality.Add(q.gameObject); m.m_itemicon.Add(icon); m.m_itemnum.Add(num); m.m_itemflag.Add(S(bg, "q" + i + "/flag"));
			if (i < 2)
			{
				a.m_itemquality.Add(q); a.m_itemsprite.Add(icon); a.m_itemnum.Add(num);
				s.m_itemquality.Add(q); s.m_itemsprite.Add(icon); s.m_itemnum.Add(num);
			}
		}
		MissionGrid grid = m_panel.m_grid = list.AddComponent<MissionGrid>();
		grid.m_delegateGo = id => m_calls.Add("goto " + id);
		grid.m_delegateRe = id => m_calls.Add("receive " + id);
		grid.m_delegateRole = () => 10;
		grid.m_dele = id => m_calls.Add("claim " + id);
		grid.m_delegateMove = id => m_calls.Add("move " + id);
	}

	static UILabel L(GameObject go, string path) { return Scene.Add<UILabel>(go, path); }
	static UISprite S(GameObject go, string path) { return Scene.Add<UISprite>(go, path); }

	/// <summary>
	/// A single reward of the given type and count. Its other values stay fixed, and the fixed 3
	/// shows up as the "uibox_itemquality03" frame.
	/// </summary>
	static List<MissionItem.CMissRewardStruct> R(uint type, uint num)
	{
		return new List<MissionItem.CMissRewardStruct> { new MissionItem.CMissRewardStruct(type, 900, num, 3, "901") };
	}

	void Daily(params MissionItem.CElementStruct[] rows)
	{
		m_panel.setGridList(new List<MissionItem.CElementStruct>(rows));
	}

	static MissionItem.CElementStruct Row(int id, MissionItem.EState state, List<MissionItem.CMissRewardStruct> rewards = null)
	{
		return new MissionItem.CElementStruct(id, "Mission", "", "", state, rewards, 4);
	}

	/// <summary>
	/// Returns child i of Grid. Index 0 is the BG template, so the first data row is 1.
	/// </summary>
	Transform Clone(int i)
	{
		return m_panel.m_grid.transform.Find("Grid").GetChild(i);
	}

	string Text(int row, string path) { return Clone(row).Find(path).GetComponent<UILabel>().text; }
	UISprite Sprite(int row, string path) { return Clone(row).Find(path).GetComponent<UISprite>(); }
	bool Active(int row, string path) { return Clone(row).Find(path).gameObject.activeSelf; }

	[Fact]
	public void DailyRowsAreNamedAndShownByStateAndReportTheirId()
	{
		// The Hashtable maps each button's name to a callback that logs that name, so the log
		// order mirrors the click order.
		string[] keys = { "Close", "Daily", "Primary", "Achieve", "Sociaty", "Refresh" };
		Hashtable callbacks = new Hashtable();
		UIButton[] b = System.Array.ConvertAll(keys, k => Scene.Add<UIButton>(m_panel.gameObject, k));
		foreach (string k in keys)
		{
			callbacks[k] = (EventDelegate.Callback)(() => m_calls.Add(k));
		}
		m_panel.m_Close = b[0]; m_panel.btn_Daily = b[1]; m_panel.btn_Primary = b[2]; m_panel.btn_Achieve = b[3]; m_panel.btn_Sociaty = b[4]; m_panel.btn_Refresh = b[5];
		m_panel.Init(callbacks);
		List<MissionItem.CMissRewardStruct> goldAndExp = R(1, 100);
		goldAndExp.AddRange(R(6, 5));
		// The goto row for id 8 is expected first, named "5". Clicking its goto logs "goto 8".
		// Clicking the second row, named "1", logs "receive 6" and leaves it EReceived. The
		// EReceived row for id 7 is expected to have no active clone.
		Daily(Row(8, MissionItem.EState.EGoto, goldAndExp), Row(6, MissionItem.EState.EReceive, R(2, 2)), Row(7, MissionItem.EState.EReceived));
		foreach (UIButton button in b)
		{
			Scene.Click(button.gameObject);
		}
		Scene.Click(Clone(1).Find("goto").gameObject);
		Scene.Click(Clone(2).gameObject);

		Assert.Equal(new[] { "Close", "Daily", "Primary", "Achieve", "Sociaty", "Refresh", "goto 8", "receive 6" }, m_calls);
		Assert.Equal("5", Clone(1).name);
		Assert.True(Active(1, "goto") && !Active(1, "receive"));
		Assert.Equal("T:LIMIT_GOTO", Text(1, "goto/Label"));
		// A type 1 reward of 100 reads "x100". The type 6 reward of 5 is expected to read "x50".
		Assert.Equal("x100", Text(1, "r0"));
		Assert.Equal("x50", Text(1, "r1"));
		Assert.Equal("1", Clone(2).name);
		Assert.True(Active(2, "receive"));
		Assert.Equal("uibox_itemquality03", Sprite(2, "q0").spriteName);
		Assert.Equal("x2", Text(2, "q0/num"));
		Assert.False(Clone(3).gameObject.activeSelf);
		// With the vertical grid, the second row is expected above the first, at a higher y.
		Assert.True(Clone(2).localPosition.y > Clone(1).localPosition.y);
		Assert.Equal(MissionItem.EState.EReceived, Clone(2).GetComponent<MissionItem>().GetData().m_state);

		// A shorter list leaves the surplus clone hidden. In the next list, a body click on a goto
		// row logs nothing, and only its goto button reports "goto 42".
		Daily(Row(3, MissionItem.EState.EReceive));
		Assert.False(Clone(2).gameObject.activeSelf);
		m_calls.Clear();
		Daily(Row(42, MissionItem.EState.EGoto));
		Scene.Click(Clone(1).gameObject);
		Scene.Click(Clone(1).Find("goto").gameObject);
		Assert.Equal(new[] { "goto 42" }, m_calls);
		// After RemoveAll and one frame, only the template remains under Grid.
		m_panel.m_grid.RemoveAll();
		Scene.Frames(1);
		Assert.Equal(1, m_panel.m_grid.transform.Find("Grid").childCount);
	}

	[Fact]
	public void AchievementRowsShowClaimOnlyWhenClaimableAndReportTheirId()
	{
		// ENoReceive id 12 is named "12" and its click logs nothing. EReceived id 123 is named
		// "012", shows receive and logs "claim 123". The EUnReceived row with null rewards is
		// expected to have no active clone.
		m_panel.setGridListt(new List<Item.CElementStruct>
		{
			new Item.CElementStruct(12, "", "", "", Item.EReceive.ENoReceive, R(1, 10)),
			new Item.CElementStruct(123, "", "", "", Item.EReceive.EReceived, R(2, 3)),
			new Item.CElementStruct(40, "", "", "", Item.EReceive.EUnReceived, null),
		});
		Scene.Click(Clone(1).gameObject);
		Scene.Click(Clone(2).gameObject);

		Assert.Equal(new[] { "claim 123" }, m_calls);
		Assert.Equal("12", Clone(1).name);
		Assert.Equal("x10", Text(1, "r0"));
		Assert.Equal("012", Clone(2).name);
		Assert.True(Active(2, "receive"));
		Assert.Equal("x3", Text(2, "q0/num"));
		Assert.False(Clone(3).gameObject.activeSelf);
	}

	[Fact]
	public void MainStoryRowsMoveToOrShowFinishedWithoutRewards()
	{
		// EMoveTo id 8 is named "0", and its goto logs "move 8". Reward type 19 reads "x6" with
		// the "activepoint" sprite. ESuccessed id 9 shows received instead of goto, with empty
		// reward text and the gold icon hidden.
		m_panel.SetGridL(new List<MainMissItem.CElementStruct>
		{
			new MainMissItem.CElementStruct(8, "", "", MainMissItem.EState.EMoveTo, R(19, 6)),
			new MainMissItem.CElementStruct(9, "", "", MainMissItem.EState.ESuccessed, R(1, 30)),
		});
		Scene.Click(Clone(1).Find("goto").gameObject);

		Assert.Equal(new[] { "move 8" }, m_calls);
		Assert.Equal("0", Clone(1).name);
		Assert.Equal("x6 activepoint", Text(1, "r0") + " " + Sprite(1, "r0/gold").spriteName);
		Assert.Equal("9", Clone(2).name);
		Assert.True(Active(2, "received") && !Active(2, "goto"));
		Assert.Equal("", Text(2, "r0"));
		Assert.False(Active(2, "r0/gold"));
	}

	[Fact]
	public void FortressRowsReplaceEarlierOnesAndThePanelHides()
	{
		GameObject fort = Scene.Child(m_panel.gameObject, "Fortress");
		Scene.Add<UIGrid>(fort, "Grid");
		FortressItem f = Scene.Add<FortressItem>(fort, "Grid/BG");
		f.text_mission = L(fort, "Grid/BG/mission");
		f.text_demand = L(fort, "Grid/BG/demand");
		m_panel.m_forgrid = fort.AddComponent<FortressGrid>();
		// The second call replaces the first two rows. After a frame the first row is named "5"
		// and reads "Scout".
		m_panel.SetForGridList(new List<FortressItem.CElementStruct> { new FortressItem.CElementStruct(3, "Hold", ""), new FortressItem.CElementStruct(4, "Raid", "") });
		m_panel.SetForGridList(new List<FortressItem.CElementStruct> { new FortressItem.CElementStruct(5, "Scout", "") });
		Scene.Frames(1);
		Transform row = fort.transform.Find("Grid").GetChild(1);

		Assert.Equal("5", row.name);
		Assert.Equal("Scout", row.Find("mission").GetComponent<UILabel>().text);
		// SetVisible hides the GameObject it is given, here the fortress container.
		m_panel.SetVisible(fort, false);
		Assert.False(fort.activeSelf);
	}
}
