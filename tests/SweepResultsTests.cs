/*
 * Builds a sweep-results panel whose result rows sit in a vertically scrolling table, then
 * advances simulated time to check when rows appear, how far the scroll view moves and when the
 * title changes. Show wires every field the panel reads, leaves only the first row active and lays
 * the table out before calling the panel's Show, so the later rows start hidden. Mask clicks and
 * the close callback both append to m_calls, so one assertion covers the events and their order.
 */
using System.Collections.Generic;
using CustomData_ZX;
using UnityEngine;
using Xunit;

public class SweepResultsTests : SceneTest
{
	/// <summary>
	/// Records callback events in the order they arrive. xUnit makes a new instance for each test,
	/// so the list starts empty every time.
	/// </summary>
	List<string> m_calls = new List<string>();

	/// <summary>
	/// Each flag makes one row tall: a tall row is 415 high with its second icon row active, and a
	/// short row is 245 high with that row hidden.
	/// </summary>
	UIDuplicateClearComponent Show(params bool[] tall)
	{
		GameObject root = Scene.Root(), scroll = Scene.Child(root, "Scroll");
		UIDuplicateClearComponent clear = root.AddComponent<UIDuplicateClearComponent>();
		clear.m_title = Scene.Add<UILabel>(root, "Title");
		clear.m_mask = Scene.Add<UIEventListener>(root, "Mask");
		// The panel clips a 600 by 400 region centred 200 below the scroll origin. The scroll
		// offsets asserted later depend on this size.
		scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, -200f, 600f, 400f);
		clear.m_scroll = scroll.AddComponent<UIScrollView>();
		clear.m_scroll.movement = UIScrollView.Movement.Vertical;
		clear.m_table = Scene.Add<UITable>(scroll, "Table");
		for (int i = 0; i < tall.Length; i++)
		{
			UIDuplicateClearItemComponent item = Scene.Add<UIDuplicateClearItemComponent>(scroll, "Table/" + i);
			Scene.Add<UIWidget>(item.gameObject, "").height = tall[i] ? 415 : 245;
			(item.m_item2 = Scene.Child(item.gameObject, "Row2")).SetActive(tall[i]);
			// Only row 0 starts active. The panel is expected to reveal the rest over time.
			item.gameObject.SetActive(i == 0);
			clear.m_cleardupitems.Add(item);
		}
		// The table is laid out before Show, so each row already has its position when the reveal
		// starts.
		clear.m_table.Reposition();
		clear.Show((UIEventListener.VoidDelegate)(go => m_calls.Add("mask")), tall.Length, "Sweeping", "Sweep done");
		return clear;
	}

	/// <summary>
	/// Returns the scroll view's vertical offset. It is 0 before any scrolling.
	/// </summary>
	static float Y(UIDuplicateClearComponent clear)
	{
		return clear.m_scroll.transform.localPosition.y;
	}

	[Fact]
	public void ResultsAppearEveryFourTenthsAndTheListSpringsThenReturnsToTheTop()
	{
		UIDuplicateClearComponent clear = Show(false, false, false, false);
		Scene.Click(clear.m_mask.gameObject);
		// At 0.3 s row 1 is still hidden. By 0.5 s it is shown, and by 1.0 s row 2 is shown too.
		Host.Run(0.3f);
		Assert.False(clear.m_cleardupitems[1].gameObject.activeSelf);

		Host.Run(0.2f);
		Assert.True(clear.m_cleardupitems[1].gameObject.activeSelf);
		// Row 1 sits under the 245-high row 0, and its centre is half its own height lower: -245 -
		// 245/2 = -367.5.
		Assert.Equal(-367.5f, clear.m_cleardupitems[1].transform.localPosition.y);
		Assert.Equal(0f, Y(clear));

		Host.Run(0.5f);
		Assert.True(clear.m_cleardupitems[2].gameObject.activeSelf);
		// By 1.0 s the list has moved up by an amount between 300 and 420. The range allows for a
		// scroll that is still in motion.
		Assert.True(Y(clear) > 300f && Y(clear) < 420f);
		Assert.Equal("Sweeping", clear.m_title.text);

		Host.Run(0.4f);
		// The title switches to the finished text somewhere between 1.0 s and 1.4 s.
		Assert.Equal("Sweep done", clear.m_title.text);
		Host.Run(1f);
		// Close is expected to put the scroll back at 0 and to pass false to the callback.
		clear.Close((UIMaster.CloseCallback)(b => m_calls.Add("closed " + b)));
		Assert.Equal(0f, Y(clear));
		Assert.Equal(new[] { "mask", "closed False" }, m_calls);
	}

	[Fact]
	public void ATallSecondResultStartsTheSpringEarlier()
	{
		UIDuplicateClearComponent clear = Show(false, true, false);
		Host.Run(0.75f);

		// With a tall row 1, the list has already moved by 0.75 s, which is sooner than in the
		// all-short case.
		Assert.True(Y(clear) > 300f && Y(clear) <= 350f);
		// Here row 1 is 415 high, so its centre is at -245 - 415/2 = -452.5.
		Assert.Equal(-452.5f, clear.m_cleardupitems[1].transform.localPosition.y);
	}

	[Fact]
	public void AResultShowsItsIconsAndASecondRowPastFive()
	{
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(Scene.Root(n), "");
		GameObject root = Scene.Root();
		UIDuplicateClearItemComponent item = root.AddComponent<UIDuplicateClearItemComponent>();
		item.m_label = Scene.Add<UILabel>(root, "Label");
		item.m_gold = Scene.Add<UILabel>(root, "Gold");
		item.m_exp = Scene.Add<UILabel>(root, "Exp");
		(item.m_item2 = Scene.Child(root, "Row2")).SetActive(false);
		List<IconData> icons = new List<IconData>();
		List<string> tags = new List<string>(), bgs = new List<string>();
		for (int i = 0; i < 10; i++)
		{
			GameObject icon = Scene.Child(root, (i < 5 ? "Row1/" : "Row2/") + i);
			Scene.Add<UISprite>(icon, "icon");
			Scene.Add<UISprite>(icon, "tag");
			Scene.Add<UISprite>(icon, "BG");
			UISprite quality = icon.AddComponent<UISprite>();
			(item.m_icon[i] = icon.AddComponent<UIIconComponent>()).m_quality = quality;
			icons.Add(new IconData((uint)i, 500u + (uint)i, 3, EIconType.ITEM, 1));
			tags.Add(i == 0 ? "piece" : "");
			bgs.Add("uibox_bg2");
		}

		item.SetItemData(icons.GetRange(0, 6), 300, 40, "Sweep 1", tags, bgs);
		Assert.Equal(415f, item.GetItemHigh());
		Assert.False(item.m_icon[6].gameObject.activeSelf);
		Assert.Equal("piece", item.m_icon[0].transform.Find("tag").GetComponent<UISprite>().spriteName);
		Assert.False(item.m_icon[1].transform.Find("tag").gameObject.activeSelf);
		Assert.Equal("300 40 Sweep 1", item.m_gold.text + " " + item.m_exp.text + " " + item.m_label.text);

		item.SetItemData(icons.GetRange(0, 2), 0, 0, "Sweep 2", tags, bgs);
		Assert.Equal(245f, item.GetItemHigh());
		Assert.False(item.m_icon[2].gameObject.activeSelf);
	}
}
