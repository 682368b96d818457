// Job 18: UIInviteFriendsComponent shows up to five friends with UIInviteFriendsItem and highlights at most one.
using System;
using System.Collections.Generic;
using System.Linq;
using CustomData_ZX;
using UnityEngine;
using Xunit;

public class InviteFriendsTests : SceneTest
{
	public InviteFriendsTests()
	{
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
	}

	static UIInviteFriendsComponent Build()
	{
		GameObject root = Scene.Root("InviteFriends");
		root.SetActive(false);
		UIInviteFriendsComponent ui = root.AddComponent<UIInviteFriendsComponent>();
		ui.m_btnStart = Scene.Add<UIButton>(root, "Start");
		ui.m_btnStr = Scene.Add<UILabel>(root, "Start/Label");
		for (int i = 0; i < 5; i++)
		{
			GameObject row = Scene.Child(root, "Item" + i);
			UIInviteFriendsItem item = ui.m_items[i] = row.AddComponent<UIInviteFriendsItem>();
			Scene.Add<UISprite>(row, "Icon/icon");
			Scene.Add<UISprite>(row, "Icon");
			item.m_icon = Scene.Add<UIIconComponent>(row, "Icon");
			item.m_job = Scene.Add<UISprite>(row, "Job");
			item.m_name = Scene.Add<UILabel>(row, "Name");
			item.m_lv = Scene.Add<UILabel>(row, "Lv");
			item.m_listener = Scene.Add<UIEventListener>(row, "Btn");
			item.m_highlight = Scene.Add<UISprite>(row, "Highlight");
			item.m_highlight.gameObject.SetActive(false);
			for (int b = 0; b < 3; b++)
			{
				item.m_buff[b] = Scene.Add<UILabel>(row, "Buff" + b);
			}
		}
		root.SetActive(true);
		return ui;
	}

	static CInviteFriends Friend(string name, byte job, params CInviteFriends.CFriendBuff[] buffs)
	{
		return new CInviteFriends(Guid.NewGuid(), (uint)name.Length * 4, name, buffs, new IconData(1, (uint)job + 30, 2, EIconType.MONSTER), job);
	}

	static bool[] Lit(UIInviteFriendsComponent ui)
	{
		return ui.m_items.Select(i => i.m_highlight.gameObject.activeSelf).ToArray();
	}

	[Fact]
	public void ShowFillsRowsAndClicksHighlightOneAtMost()
	{
		UIInviteFriendsComponent ui = Build();
		int started = 0;
		ui.Show((EventDelegate.Callback)(() => started++), "Go", new List<string> { "Bonus", "Atk", "Def", "Hp" });
		ui.SetItemData(new List<CInviteFriends>
		{
			Friend("Ann", 1, new CInviteFriends.CFriendBuff(0, 5), new CInviteFriends.CFriendBuff(2, 8)),
			Friend("Bobby", 3),
		});
		Host.Frame();
		Scene.Click(ui.m_btnStart.gameObject);
		Assert.Equal(1, started);
		Assert.Equal(new[] { true, true, false, false, false }, ui.m_items.Select(i => i.gameObject.activeSelf));
		UIInviteFriendsItem ann = ui.m_items[0], bob = ui.m_items[1];
		Assert.Equal(new[] { "Go", "Ann", "Lv.12", "ui_role_fs", "icon_31", "Atk+5%", "Hp+8%", "ui_role_xd" }, new[] { ui.m_btnStr.text, ann.m_name.text, ann.m_lv.text, ann.m_job.spriteName, ann.m_icon.m_icon.spriteName, ann.m_buff[0].text, ann.m_buff[1].text, bob.m_job.spriteName });
		Assert.Equal(new[] { true, true, false, false }, new[] { ann.m_buff[0], ann.m_buff[1], ann.m_buff[2], bob.m_buff[0] }.Select(b => b.gameObject.activeSelf));

		Scene.Click(ann.m_listener.gameObject);
		Assert.Equal(new[] { true, false, false, false, false }, Lit(ui));
		Scene.Click(bob.m_listener.gameObject);
		Assert.Equal(new[] { false, true, false, false, false }, Lit(ui));
		Scene.Click(bob.m_listener.gameObject);
		Assert.Equal(new bool[5], Lit(ui));
	}

	[Fact]
	public void MoreFriendsThanSlotsFillOnlyTheFive()
	{
		UIInviteFriendsComponent ui = Build();
		ui.Show((EventDelegate.Callback)(() => { }), "Go", new List<string> { "Bonus", "Atk" });
		List<CInviteFriends> friends = new List<CInviteFriends>();
		for (int i = 0; i < 7; i++)
		{
			friends.Add(Friend("F" + i, (byte)(i % 4)));
		}
		ui.SetItemData(friends);
		Assert.All(ui.m_items, i => Assert.True(i.gameObject.activeSelf));
		Assert.Equal(new[] { "F4", "ui_role_zs" }, new[] { ui.m_items[4].m_name.text, ui.m_items[4].m_job.spriteName });
	}
}
