// UIIconComponent fills its cell per icon type; the server overload, amount, colour and button setters.
using System.Linq;
using CustomData_ZX;
using UnityEngine;
using Xunit;

public class IconCellTests : SceneTest
{
	readonly UIIconComponent m_icon;

	public IconCellTests()
	{
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject go = Scene.Root("Icon");
		go.SetActive(false);
		// The unnamed root sprite starts black; EIconState.NORMAL is later expected to leave
		// m_quality black.
		Scene.Add<UISprite>(go, "").color = Color.black;
		Scene.Add<UISprite>(go, "icon");
		Scene.Add<UILabel>(go, "amount");
		// Pips are laid out 20 apart; with pip 0 hidden and two pips requested, pip 1 is expected
		// at x 20.
		Scene.Add<UIGrid>(go, "ranklv").cellWidth = 20f;
		for (int i = 0; i < 3; i++)
		{
			Scene.Add<UISprite>(go, "ranklv/" + i);
		}
		Scene.Add<UISlider>(go, "hp");
		Scene.Add<UISlider>(go, "mp");
		// The tag starts hidden, and only MONSTERSTONE is expected to show it.
		Scene.Child(go, "tag").SetActive(false);
		m_icon = go.AddComponent<UIIconComponent>();
		m_icon.m_dieLabel = Scene.Add<UILabel>(go, "die");
		m_icon.m_dieLabel.gameObject.SetActive(false);
		// Starts empty, but the helpers read three entries, so the component is expected to fill
		// it from the ranklv children.
		m_icon.m_ranklv = new UISprite[0];
		go.SetActive(true);
	}

	bool[] Shown()
	{
		// Active flags in a fixed order: the three pips, then hp, mp, the death label and the
		// count.
		return m_icon.m_ranklv.Concat(new Component[] { m_icon.m_hpbar, m_icon.m_mpbar, m_icon.m_dieLabel, m_icon.m_count }).Select(c => c.gameObject.activeSelf).ToArray();
	}

	[Fact]
	public void ItemThenDeadMonsterFillTheCell()
	{
		UIIconComponent icon = m_icon;
		// The expected flags read two pips lit, the hp bar shown at 0.5, the mp bar hidden for -1,
		// no death label, and the count shown as "Lv.5".
		icon.SetIconData(new IconData(11, 501, 3, EIconType.ITEM, 5, 2, 0.5f, -1f));
		Assert.Equal(new[] { "Atlas_Items", "501", "uibox_itemquality03", "Lv.5" }, new[] { icon.m_icon.atlas.name, icon.m_icon.spriteName, icon.m_quality.spriteName, icon.m_count.text });
		Assert.Equal(new[] { true, true, false, true, false, false, true }, Shown());
		Assert.Equal(0.5f, icon.m_hpbar.value);

		// A monster with hp 0 is expected to hide every pip, show both bars and the death label,
		// and grey the icon, frame and count; the count text stays "Lv.5".
		icon.SetIconData(new IconData(12, 7, 4, EIconType.MONSTER, 0, 0, 0f, 0.3f));
		Assert.Equal(new[] { "Atlas_Monsters", "icon_7", "uibox_quality04", "Lv.5" }, new[] { icon.m_icon.atlas.name, icon.m_icon.spriteName, icon.m_quality.spriteName, icon.m_count.text });
		Assert.Equal(new[] { false, false, false, true, true, true, true }, Shown());
		Assert.Equal(new[] { Color.gray, Color.gray, Color.gray }, new[] { icon.m_icon.color, icon.m_quality.color, icon.m_count.color });
		Assert.Equal(0.3f, icon.m_mpbar.value);

		// The same monster with hp above zero hides the death label again.
		icon.SetIconData(new IconData(12, 7, 4, EIconType.MONSTER, 0, 0, 0.6f, 0.3f));
		Assert.False(icon.m_dieLabel.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(EIconType.SKILL, "Atlas_Skills", "9", false)]
	[InlineData(EIconType.TOTEM, "Atlas_Items", "9", false)]
	[InlineData(EIconType.DEFAULT, "Atlas_Old", "9", false)]
	[InlineData(EIconType.MONSTERSTONE, "Atlas_Monsters", "icon_9", true)]
	public void OtherTypesPickAtlasSpriteAndTag(EIconType type, string atlas, string sprite, bool tag)
	{
		// Presets an old atlas, so the DEFAULT case can show that the atlas is left as it was.
		m_icon.m_icon.atlas = UILogicHelper.GetAtlasByName("Atlas_Old");
		m_icon.SetIconData(new IconData(1, 9, 2, type, 3));
		Assert.Equal(new[] { atlas, sprite, "uibox_itemquality02", "3" }, new[] { m_icon.m_icon.atlas.name, m_icon.m_icon.spriteName, m_icon.m_quality.spriteName, m_icon.m_count.text });
		Assert.Equal(tag, m_icon.transform.Find("tag").gameObject.activeSelf);
	}

	[Fact]
	public void ServerOverloadLeavesDrawingToTheHookAndLaysOutPips()
	{
		string drawn = null;
		// The hook records the type, id and amount it receives, and whether the cell is this
		// component.
		UILogicHelper.m_SetIcon = (type, id, num, cell) => drawn = type + "/" + id + "/" + num + "/" + (cell == m_icon);
		IconData data = new IconData(40, 2, 1, EIconType.ITEM, 6, 2);
		// The hook is expected to receive this server type id (8), not the client icon type.
		data.m_serverTypeid = 8;
		// Pip 0 is hidden in advance, and laying out two pips is expected to show it again.
		m_icon.m_ranklv[0].gameObject.SetActive(false);
		m_icon.SetIconData(data, true);
		Assert.Equal("8/40/6/True", drawn);
		Assert.Equal(new[] { true, true, false }, Shown().Take(3));
		Assert.Equal(20f, m_icon.m_ranklv[1].transform.localPosition.x);

		GameObject bare = Scene.Root("Bare");
		Scene.Add<UISprite>(bare, "icon");
		// A cell with nothing but an icon child still reaches the hook; the flag reads False only
		// because it is a different cell.
		UIIconComponent cell = Scene.Add<UISprite>(bare, "").gameObject.AddComponent<UIIconComponent>();
		cell.m_ranklv = new UISprite[0];
		cell.SetIconData(data, true);
		Assert.Equal("8/40/6/False", drawn);
	}

	[Fact]
	public void AmountColourAndButtonSetters()
	{
		// An amount of 0 hides the count.
		m_icon.SetIconData(new IconData(1, 9, 2, EIconType.ITEM, 0), "x");
		Assert.False(m_icon.m_count.gameObject.activeSelf);
		// SetAmountLabel("3", true, true) is expected to show "3" in red.
		m_icon.SetAmountLabel("3", true, true);
		Assert.Equal("3", m_icon.m_count.text);
		Assert.True(m_icon.m_count.gameObject.activeSelf);
		Assert.Equal(Color.red, m_icon.m_count.color);
		// DISABLE greys the frame and the pips, and NORMAL restores black and white.
		m_icon.SetIconColor(UIIconComponent.EIconState.DISABLE);
		Assert.Equal(new[] { Color.gray, Color.gray }, new[] { m_icon.m_quality.color, m_icon.m_ranklv[2].color });
		m_icon.SetIconColor(UIIconComponent.EIconState.NORMAL);
		Assert.Equal(new[] { Color.black, Color.white }, new[] { m_icon.m_quality.color, m_icon.m_count.color });

		UIButton button = m_icon.gameObject.AddComponent<UIButton>();
		// With true, the button is enabled and its pressed sprite and the frame both become
		// "btn_gold"; leaving the flag out disables the button.
		m_icon.SetButtonStateAtlas("btn_gold", true);
		Assert.True(button.enabled);
		Assert.Equal(new[] { "btn_gold", "btn_gold" }, new[] { button.pressedSprite, m_icon.m_quality.spriteName });
		m_icon.SetButtonStateAtlas("btn_grey");
		Assert.False(button.enabled);

		// Going from an amount of 0 to 4 brings the hidden count back.
		m_icon.SetIconData(new IconData(1, 9, 2, EIconType.ITEM, 0), "x");
		m_icon.SetIconData(new IconData(1, 9, 2, EIconType.ITEM, 4), "x");
		Assert.True(m_icon.m_count.gameObject.activeSelf);
	}
}
