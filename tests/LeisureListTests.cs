/*
 * Builds a leisure panel around a list that holds a scroll view, a grid and one template entry,
 * then checks the grid after two rounds of data. The close callback is handed to Init in a
 * Hashtable under "Close", and the grid's delegate receives the id of a clicked entry. The second
 * setGridList is expected to replace the entry from the first, leaving the template plus one clone
 * per id, each named after its id. An entry whose last flag is false is expected to show Unlock
 * and hide its title, level and bottom.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LeisureListTests : SceneTest
{
	[Fact]
	public void EntriesAreClonedPerIdShowLockedOnesAndAClickReportsTheId()
	{
		// The template entry sits at List/Grid/Leisure.
		GameObject root = Scene.Root(), list = Scene.Child(root, "List"), t = Scene.Child(list, "Grid/Leisure");
		UILeisureComponent panel = root.AddComponent<UILeisureComponent>();
		panel.btn_Close = Scene.Add<UIButton>(root, "Close");
		list.AddComponent<UIScrollView>();
		Scene.Add<UIGrid>(list, "Grid");
		t.AddComponent<UIEventListener>();
		LeisureItem item = t.AddComponent<LeisureItem>();
		item.text_LeisureName = Scene.Add<UILabel>(t, "Title/Name");
		item.text_LeisureDemand = Scene.Add<UILabel>(t, "Bottom/Demand");
		item.text_LeisureLevel = Scene.Add<UILabel>(t, "Level");
		item.m_bg = Scene.Add<UITexture>(t, "Bg");
		(item.m_unlock = Scene.Child(t, "Unlock")).SetActive(false);
		item.m_title = Scene.Child(t, "Title");
		item.m_bottom = Scene.Child(t, "Bottom");
		item.m_redpoint = Scene.Child(t, "Red");
		panel.m_grid = list.AddComponent<LeisureGrid>();
		List<string> calls = new List<string>();
		panel.Init(new Hashtable { { "Close", (EventDelegate.Callback)(() => calls.Add("close")) } });
		panel.m_grid.m_delegate = id => calls.Add("open " + id);
		// This first list, with id 1, is replaced by the next call.
		panel.setGridList(new List<LeisureItem.CElementStruct> { new LeisureItem.CElementStruct(1, "Old", "", "", true, true) });
		List<LeisureItem.CElementStruct> datas = new List<LeisureItem.CElementStruct>
		{
			new LeisureItem.CElementStruct(4, "Fishing", "Lake", "Lv.5", true, true),
			new LeisureItem.CElementStruct(9, "null", "", "Lv.30", true, false),
		};
		panel.setGridList(datas);
		// Frames pass before and after the refresh so the clones and their layout can settle
		// before they are read.
		Scene.Frames(1);
		panel.m_grid.RefreshGrid();
		Scene.Frames(1);
		Transform grid = panel.m_grid.transform.Find("Grid"), open = grid.Find("4"), locked = grid.Find("9");
		Scene.Click(locked.gameObject);
		Scene.Click(panel.btn_Close.gameObject);
		panel.SetVisible(root, false);

		Assert.Equal(new[] { "open 9", "close" }, calls);
		// Three children: the template plus clones "4" and "9", with no entry left over for id 1.
		Assert.Equal(3, grid.childCount);
		Assert.Equal("Fishing", open.Find("Title/Name").GetComponent<UILabel>().text);
		Assert.True(open.Find("Level").gameObject.activeSelf && open.Find("Red").gameObject.activeSelf);
		// The data's m_Texture is expected to point at the clone's Bg texture.
		Assert.Same(open.Find("Bg").GetComponent<UITexture>(), datas[0].m_Texture);
		Assert.True(locked.Find("Unlock").gameObject.activeSelf);
		Assert.False(locked.Find("Title").gameObject.activeSelf || locked.Find("Level").gameObject.activeSelf || locked.Find("Bottom").gameObject.activeSelf);
		// The second clone is expected at x 200.
		Assert.Equal(new Vector3(200f, 0f, 0f), locked.localPosition);
		// SetVisible(root, false) is expected to deactivate the root.
		Assert.False(root.activeSelf);
	}
}
