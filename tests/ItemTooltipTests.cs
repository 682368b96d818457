// UICommonTipComponent fills the tooltip, flips its backgrounds, shows the up or down one on Start, and moves.
using UnityEngine;
using Xunit;

public class ItemTooltipTests : SceneTest
{
	readonly UICommonTipComponent m_ui;

	public ItemTooltipTests()
	{
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject root = Scene.Root("CommonTip");
		root.SetActive(false);
		UICommonTipComponent ui = m_ui = root.AddComponent<UICommonTipComponent>();
		ui.m_Pos = Scene.Child(root, "Pos");
		ui.m_Info = Scene.Child(root, "Pos/Info");
		ui.m_InfoName = Scene.Add<UILabel>(ui.m_Info, "name");
		ui.m_Price = Scene.Add<UILabel>(ui.m_Info, "price");
		// The price sprite starts hidden; the numeric price "120" is expected to show it, and
		// "Free" to hide it.
		Scene.Add<UISprite>(ui.m_Info, "price/Sprite").gameObject.SetActive(false);
		ui.m_Desc = Scene.Add<UILabel>(ui.m_Info, "desc");
		ui.m_Attr = new[] { Scene.Add<UILabel>(ui.m_Info, "attr0"), Scene.Add<UILabel>(ui.m_Info, "attr1") };
		// Index 0 is the down background and index 1 the up one.
		ui.m_Bg = new[] { Scene.Add<UISprite>(root, "Pos/BgDown"), Scene.Add<UISprite>(root, "Pos/BgUp") };
		ui.m_Level = Scene.Add<UILabel>(ui.m_Info, "level").gameObject;
		ui.m_Icon = Scene.Child(ui.m_Info, "Icon");
		// The tooltip's icon is a UITreasureBoxItem, filled from m_IconData.
		UITreasureBoxItem icon = ui.m_Icon.AddComponent<UITreasureBoxItem>();
		icon.m_Quality = Scene.Add<UISprite>(ui.m_Icon, "quality");
		icon.m_Icon = Scene.Add<UISprite>(ui.m_Icon, "icon");
		icon.m_Num = Scene.Add<UILabel>(ui.m_Icon, "num");
		root.SetActive(true);
	}

	GameObject PriceSprite
	{
		get { return m_ui.m_Price.transform.Find("Sprite").gameObject; }
	}

	[Fact]
	public void FilledLeftUpTipShowsTheUpBackgroundAndMoves()
	{
		m_ui.Show((EventDelegate.Callback)(() => { }));
		// Quality 4 is expected to give uibox_itemquality04 and the purple name colour checked
		// below; sprite 801 is drawn from Atlas_Items with count "3".
		m_ui.SetItemData(new UICommonTipComponent.ItemTipData
		{
			m_Name = "Halo", m_Color = 4, m_Attr = new[] { "Atk+5", "Def+2" }, m_Desc = "Old relic", m_Price = "120", m_Lv = "Lv.30",
			m_IconData = new UITreasureBoxItem.TreasureBoxItemData(5, 2, 3, 801, 4),
		}, UICommonTipComponent.ETipStateLR.LEFT, UICommonTipComponent.ETipStateDU.UP);
		UITreasureBoxItem icon = m_ui.m_Icon.GetComponent<UITreasureBoxItem>();
		Assert.Equal(new[] { "Halo", "120", "Atk+5", "Def+2", "Old relic", "801", "Atlas_Items", "uibox_itemquality04", "3", "Lv.30" },
			new[] { m_ui.m_InfoName.text, m_ui.m_Price.text, m_ui.m_Attr[0].text, m_ui.m_Attr[1].text, m_ui.m_Desc.text, icon.m_Icon.spriteName, icon.m_Icon.atlas.name, icon.m_Quality.spriteName, icon.m_Num.text, m_ui.m_Level.GetComponent<UILabel>().text });
		Assert.Equal((Color)new Color32(163, 73, 164, 255), m_ui.m_InfoName.color);
		Assert.True(PriceSprite.activeSelf);
		// With two attribute lines the description's top anchor is -10; in the second test, with
		// none, it is 30.
		Assert.Equal(-10, m_ui.m_Desc.topAnchor.absolute);
		// LEFT and UP flip the down background horizontally and the up one both ways.
		Assert.Equal(new[] { UIBasicSprite.Flip.Horizontally, UIBasicSprite.Flip.Both }, new[] { m_ui.m_Bg[0].flip, m_ui.m_Bg[1].flip });
		Assert.True(m_ui.m_Bg[0].gameObject.activeSelf);

		// Right after SetItemData the down background is still showing; Start on the next frame
		// switches to the up one for UP.
		Host.Frame();
		Assert.False(m_ui.m_Bg[0].gameObject.activeSelf);
		Assert.True(m_ui.m_Bg[1].gameObject.activeSelf);
		m_ui.SetPos(new Vector3(10, 20, 0));
		Assert.Equal(new Vector3(10, 20, 0), m_ui.m_Pos.transform.localPosition);
	}

	[Fact]
	public void TextPriceNoAttributesRightDownTip()
	{
		// The down background is hidden first, so the frame's effect of showing it is visible.
		m_ui.m_Bg[0].gameObject.SetActive(false);
		// Data with no side or direction arguments is expected to give flips of Nothing and
		// Vertically and, after Start, the down background.
		m_ui.SetItemData(new UICommonTipComponent.ItemTipData { m_Name = "Bread", m_Price = "Free" });
		Assert.False(PriceSprite.activeSelf);
		Assert.Equal(30, m_ui.m_Desc.topAnchor.absolute);
		Assert.Equal(new[] { UIBasicSprite.Flip.Nothing, UIBasicSprite.Flip.Vertically }, new[] { m_ui.m_Bg[0].flip, m_ui.m_Bg[1].flip });
		// With no colour set, the name stays white.
		Assert.Equal(Color.white, m_ui.m_InfoName.color);
		Host.Frame();
		Assert.True(m_ui.m_Bg[0].gameObject.activeSelf);
		Assert.False(m_ui.m_Bg[1].gameObject.activeSelf);
	}
}
