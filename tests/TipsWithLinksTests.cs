// UIPopTipsComponent adds a row per tip; OpenMyURLFuncComponent takes the row's [url=...] link on a click and calls back.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TipsWithLinksTests : SceneTest
{
	[Fact]
	public void RowsGrowTheBackgroundAndClicksReportTheLink()
	{
		// The root stays inactive while fields are wired, so the component starts only after
		// everything is set.
		GameObject root = Scene.Root("PopTips");
		root.SetActive(false);
		UIPopTipsComponent ui = root.AddComponent<UIPopTipsComponent>();
		ui.m_Grid = Scene.Add<UIGrid>(root, "Grid");
		ui.m_Grid.arrangement = UIGrid.Arrangement.Vertical;
		// m_Tmp is the template row. It is hidden, so only rows added by InitControls count as
		// active children.
		ui.m_Tmp = Scene.Child(root, "Grid/Row");
		ui.m_Tmp.transform.localPosition = new Vector3(0, -40, 0);
		Scene.Add<UILabel>(ui.m_Tmp, "txt").gameObject.AddComponent<OpenMyURLFuncComponent>();
		ui.m_Tmp.SetActive(false);
		ui.m_SptBg = Scene.Add<UISprite>(root, "Bg");
		ui.m_SptBg.height = 100;
		root.SetActive(true);
		List<string> links = new List<string>();
		ui.m_analyzeFunc = go => links.Add(go.name + ":" + go.GetComponent<OpenMyURLFuncComponent>().url);

		// The first tip holds two links. A click on its row is expected to report the later one,
		// bag.
		ui.InitControls(1, "Go [url=shop]to the shop[/url] or [url=bag]the bag[/url]");
		ui.InitControls(2, "Nothing to open");
		Transform[] rows = ui.m_Grid.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
		Assert.Equal(new[] { "1", "2" }, rows.Select(r => r.name));
		Assert.Equal("Nothing to open", rows[1].Find("txt").GetComponent<UILabel>().text);
		// After one frame the grid has placed the two rows 200 apart, and the background has grown
		// from 100 to 260.
		Host.Frame();
		Assert.Equal(new[] { 0f, -200f }, rows.Select(r => r.localPosition.y));
		Assert.Equal(260, ui.m_SptBg.height);

		Scene.Click(rows[0].Find("txt").gameObject);
		Scene.Click(rows[1].Find("txt").gameObject);
		// A row whose text has no link reports an empty url.
		Assert.Equal(new[] { "txt:bag", "txt:" }, links);
	}
}
