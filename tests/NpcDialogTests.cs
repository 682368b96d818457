/*
 * Checks DialogComponent's show, reward and close flow against a hierarchy built by hand. The
 * constructor sets the atlas lookup and creates the mask, the background, four result labels and
 * two inactive reward icons and treasure-box items, then assigns them to the dialog's fields. The
 * test shows the dialog with a callback, sets rewards, clicks the background and the mask, and
 * then closes it. It asserts the callback order, the icon sprites and height, the result texts,
 * the item icon and that the dialog ends inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NpcDialogTests : SceneTest
{
	DialogComponent m_dialog;

	public NpcDialogTests()
	{
		// Any atlas name resolves to a new atlas on its own root, so reward icons can be given
		// atlases without prepared assets.
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(Scene.Root(n), "");
		GameObject root = Scene.Root();
		DialogComponent d = m_dialog = root.AddComponent<DialogComponent>();
		d.m_Mask = Scene.Add<UIButton>(root, "Mask");
		d.m_DialogBg = Scene.Add<UIButton>(root, "Bg");
		d.m_TextTaskResult1 = Scene.Add<UILabel>(root, "Result1");
		d.m_TextTaskResult2 = Scene.Add<UILabel>(root, "Result2");
		d.m_TextTaskResult3 = Scene.Add<UILabel>(root, "Result3");
		d.m_TextTaskResult4 = Scene.Add<UILabel>(root, "Result4");
		d.m_rewardIcons = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			(d.m_rewardIcons[i] = Scene.Add<UISprite>(root, "Icon" + i).gameObject).SetActive(false);
			GameObject go = Scene.Child(root, "Item" + i);
			go.SetActive(false);
			// m_items is indexed without being created here, so the dialog must already hold an
			// array with at least two slots.
			d.m_items[i] = go.AddComponent<UITreasureBoxItem>();
			d.m_items[i].m_Quality = go.AddComponent<UISprite>();
			d.m_items[i].m_Icon = Scene.Add<UISprite>(go, "Icon");
		}
	}

	UISprite Icon(int i)
	{
		return m_dialog.m_rewardIcons[i].GetComponent<UISprite>();
	}

	[Fact]
	public void ShowWiresBackgroundAndMaskAndRewardsFillIconsAndCounts()
	{
		List<string> calls = new List<string>();
		m_dialog.Show((EventDelegate.Callback)(() => calls.Add("next")));
		m_dialog.SetRewards(new List<string> { "Exp:120", "Gold:30" }, null, new List<uint> { 2, 5 }, null, new List<UITreasureBoxItem.TreasureBoxItemData>
		{
			new UITreasureBoxItem.TreasureBoxItemData(1, 2, 2, 501, 3),
			new UITreasureBoxItem.TreasureBoxItemData(2, 2, 5, 502, 1),
		});
		Scene.Click(m_dialog.m_DialogBg.gameObject);
		Scene.Click(m_dialog.m_Mask.gameObject);
		m_dialog.Close((UIMaster.CloseCallback)(b => calls.Add("closed " + b)));

		// Clicking the background and then the mask runs the Show callback twice, and Close calls
		// back with false.
		Assert.Equal(new[] { "next", "next", "closed False" }, calls);
		Assert.Equal("exp", Icon(0).spriteName);
		Assert.Equal(30, Icon(0).height);
		Assert.Equal("ui_golds", Icon(1).spriteName);
		Assert.Equal("120 30 x2 x5", m_dialog.m_TextTaskResult1.text + " " + m_dialog.m_TextTaskResult2.text + " " + m_dialog.m_TextTaskResult3.text + " " + m_dialog.m_TextTaskResult4.text);
		Assert.Equal("502", m_dialog.m_items[1].m_Icon.spriteName);
		Assert.False(m_dialog.gameObject.activeSelf);
	}
}
