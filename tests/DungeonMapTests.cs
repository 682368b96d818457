/*
 * Builds a small dungeon map around UIDuplicateMain, with a title, a close button, a hidden arrow
 * and two map nodes that share one atlas. It then runs one fixed sequence of calls and checks the
 * results at the end. The constructor gives each node a sprite, a collider, a button, a friend
 * sprite and three star sprites. The map item component is added and sent SetItem only after every
 * node exists. The test shows the panel, clicks close, fills node 1, places the arrow, hides node
 * 0 and closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DungeonMapTests : SceneTest
{
	UIDuplicateMain m_main;

	public DungeonMapTests()
	{
		UIAtlas atlas = Scene.Add<UIAtlas>(Scene.Root("Atlas_Map"), "");
		// The shared atlas starts on the unlit transparent shader, and the test later expects node
		// 1's atlas material to carry the grey shader instead.
		atlas.spriteMaterial = new Material(Host.RegisterShader("Unlit/Transparent Colored"));
		GameObject root = Scene.Root(), map = Scene.Child(root, "Map");
		m_main = root.AddComponent<UIDuplicateMain>();
		Scene.Add<UIButton>(root, "Frame/btn_Close");
		m_main.m_titleLabel = Scene.Add<UILabel>(root, "Frame/Title");
		UISprite arrow = Scene.Add<UISprite>(map, "Arrow");
		// The test expects the arrow at (120, 0) once it is placed on node 1 at (120, -40); this
		// height of 40 is the only arrow size it sets.
		arrow.height = 40;
		(m_main.m_arrow = arrow.gameObject).SetActive(false);
		// Builds nodes Duplicate/00 and Duplicate/01, and the test reads index 1 of GetCurPage, so
		// the page needs at least two.
		for (int i = 0; i < 2; i++)
		{
			GameObject node = Scene.Child(map, "Duplicate/0" + i);
			node.AddComponent<UISprite>().atlas = atlas;
			node.AddComponent<BoxCollider>();
			UIDuplicateIcon icon = node.AddComponent<UIDuplicateIcon>();
			icon.m_button = node.AddComponent<UIButton>();
			icon.m_friendIcon = Scene.Add<UISprite>(node, "Friend");
			// Three star slots; data with two stars is expected to leave slot 2 as ui_star_blank.
			for (int k = 0; k < 3; k++)
			{
				icon.m_stars[k] = Scene.Add<UISprite>(node, "Stars/" + k);
			}
		}
		m_main.m_mapItem = map.AddComponent<UIDuplicateMapItemComponent>();
		map.SendMessage("SetItem");
	}

	[Fact]
	public void ShowGreysTheIconAtlasAndNodesShowTheirDataAndTheArrow()
	{
		// Kept so it can be compared by reference with the shader on node 1's atlas material.
		Shader grey = Host.RegisterShader("Unlit/_Grey Colored");
		List<string> calls = new List<string>();
		m_main.Show("Dark Forest", (EventDelegate.Callback)(() => calls.Add("close")));
		Scene.Click(m_main.transform.Find("Frame/btn_Close").gameObject);
		UIDuplicateIcon node = m_main.GetCurPage()[1];
		// The expected call list has no "enter", so the click on node 1 after SetData is expected
		// not to reach this handler.
		EventDelegate.Add(node.m_button.onClick, () => calls.Add("enter"));
		node.SetData(2, new UIDuplicateIcon.FriendData(3, "Bo", "12"), false, "dup_boss", new Vector2(120f, -40f), new Vector2(1.5f, 1.5f));
		Scene.Click(node.gameObject);
		m_main.SetArrowPos(1);
		m_main.GetCurPage()[0].SetVisible(false);
		m_main.Close((UIMaster.CloseCallback)(b => calls.Add("closed " + b)));

		// The close-button callback comes first, and then Close's own callback, which receives
		// false.
		Assert.Equal(new[] { "close", "closed False" }, calls);
		Assert.Equal("Dark Forest", m_main.m_titleLabel.text);
		Assert.Same(grey, node.GetComponent<UISprite>().atlas.spriteMaterial.shader);
		Assert.Equal("dup_boss", node.GetComponent<UISprite>().spriteName);
		Assert.Equal(new Vector3(120f, -40f, 0f), node.transform.localPosition);
		Assert.Equal("ui_star_blank", node.m_stars[2].spriteName);
		Assert.True(node.m_friendIcon.gameObject.activeSelf);
		Assert.Equal(new Vector3(120f, 0f, 0f), m_main.m_arrow.transform.localPosition);
		// Both the hidden node 0 and the whole panel after Close are expected inactive.
		Assert.False(m_main.GetCurPage()[0].gameObject.activeSelf || m_main.gameObject.activeSelf);
	}
}
