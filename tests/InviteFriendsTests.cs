// UIInviteFriendsComponent shows up to five friends with UIInviteFriendsItem and highlights at most one.
using System;
using System.Collections.Generic;
using System.Linq;
using CustomData_ZX;
using UnityEngine;
using Xunit;

public class InviteFriendsTests : SceneTest
{
	readonly UIInviteFriendsComponent m_ui;

	public InviteFriendsTests()
	{
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject root = Scene.Root("InviteFriends");
		root.SetActive(false);
		m_ui = root.AddComponent<UIInviteFriendsComponent>();
		m_ui.m_btnStart = Scene.Add<UIButton>(root, "Start");
		m_ui.m_btnStr = Scene.Add<UILabel>(root, "Start/Label");
		// Five rows, matching the five slots in m_items.
		for (int i = 0; i < 5; i++)
		{
			GameObject row = Scene.Child(root, "Item" + i);
			var item = m_ui.m_items[i] = row.AddComponent<UIInviteFriendsItem>();
			// Each row's icon cell gets an icon child and its own sprite before UIIconComponent is
			// added at "Icon".
			Scene.Add<UISprite>(row, "Icon/icon");
			Scene.Add<UISprite>(row, "Icon");
			item.m_icon = Scene.Add<UIIconComponent>(row, "Icon");
			item.m_job = Scene.Add<UISprite>(row, "Job");
			item.m_name = Scene.Add<UILabel>(row, "Name");
			item.m_lv = Scene.Add<UILabel>(row, "Lv");
			item.m_listener = Scene.Add<UIEventListener>(row, "Btn");
			item.m_highlight = Scene.Add<UISprite>(row, "Highlight");
			// Highlights start off, and Lit reads them as a string of 0s and 1s.
			item.m_highlight.gameObject.SetActive(false);
			for (int b = 0; b < 3; b++)
			{
				item.m_buff[b] = Scene.Add<UILabel>(row, "Buff" + b);
			}
		}
		root.SetActive(true);
	}

	void Fill(params CInviteFriends.CFriendBuff[][] buffs)
	{
		// Friend i gets level 10 + i, name "F" + i, icon id 30 + i and job i % 4, so F0 is Lv.10
		// with icon_30 and ui_role_zs, and F1 gets ui_role_fs.
		m_ui.SetItemData(buffs.Select((b, i) => new CInviteFriends(Guid.NewGuid(), 10u + (uint)i, "F" + i, b, new IconData(1, 30u + (uint)i, 2, EIconType.MONSTER), (byte)(i % 4))).ToList());
	}

	string Lit()
	{
		return string.Concat(m_ui.m_items.Select(i => i.m_highlight.gameObject.activeSelf ? 1 : 0));
	}

	[Fact]
	public void ShowFillsRowsAndClicksHighlightOneAtMost()
	{
		int started = 0;
		// The expected texts give buff type 0 as "Atk" and type 2 as "Hp", which is entry type + 1
		// of this list.
		m_ui.Show((EventDelegate.Callback)(() => started++), "Go", new List<string> { "Bonus", "Atk", "Def", "Hp" });
		Fill(new[] { new CInviteFriends.CFriendBuff(0, 5), new CInviteFriends.CFriendBuff(2, 8) }, new CInviteFriends.CFriendBuff[0]);
		Host.Frame();
		Scene.Click(m_ui.m_btnStart.gameObject);
		Assert.Equal(1, started);
		UIInviteFriendsItem a = m_ui.m_items[0], b = m_ui.m_items[1];
		Assert.Equal("Go|F0|Lv.10|ui_role_zs|icon_30|Atk+5%|Hp+8%|ui_role_fs", string.Join("|", m_ui.m_btnStr.text, a.m_name.text, a.m_lv.text, a.m_job.spriteName, a.m_icon.m_icon.spriteName, a.m_buff[0].text, a.m_buff[1].text, b.m_job.spriteName));
		Assert.Equal(new[] { true, true, false, false, false }, m_ui.m_items.Select(i => i.gameObject.activeSelf));
		// Only the buffs a friend has are shown: two labels for F0 and none for F1.
		Assert.Equal(new[] { true, true, false, false }, new[] { a.m_buff[0], a.m_buff[1], a.m_buff[2], b.m_buff[0] }.Select(l => l.gameObject.activeSelf));

		// A click lights that row and clears the others, and clicking the lit row again clears it,
		// so at most one row is ever lit.
		Scene.Click(a.m_listener.gameObject);
		Assert.Equal("10000", Lit());
		Scene.Click(b.m_listener.gameObject);
		Assert.Equal("01000", Lit());
		Scene.Click(b.m_listener.gameObject);
		Assert.Equal("00000", Lit());
	}

	[Fact]
	public void MoreFriendsThanSlotsFillOnlyTheFive()
	{
		m_ui.Show((EventDelegate.Callback)(() => { }), "Go", new List<string>());
		// Seven friends fill only the five rows; F4 gets job 4 % 4 = 0, the same ui_role_zs as F0.
		Fill(Enumerable.Repeat(new CInviteFriends.CFriendBuff[0], 7).ToArray());
		Assert.All(m_ui.m_items, i => Assert.True(i.gameObject.activeSelf));
		Assert.Equal("F4|ui_role_zs", m_ui.m_items[4].m_name.text + "|" + m_ui.m_items[4].m_job.spriteName);
	}
}
