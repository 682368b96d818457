// UIGodUtensilTip finds its widgets by scene path, fills them, and shows the level block on Start.
using System;
using UnityEngine;
using Xunit;

public class GodUtensilTipTests : SceneTest
{
	[Fact]
	public void FillsFoundWidgetsAndStartShowsTheLevel()
	{
		GameObject root = Scene.Root("GodUtensilTip");
		// The tip is added while the root is inactive, so Unity delays its Awake until activation,
		// after every widget path below exists.
		root.SetActive(false);
		UISprite quality = Scene.Add<UISprite>(root, "Container/Sprite/quality");
		// Preset so that SetItemData can be seen clearing the quality sprite to empty.
		quality.spriteName = "uibox_sqquality05";
		UISprite icon = Scene.Add<UISprite>(root, "Container/Sprite/Icon");
		UILabel name = Scene.Add<UILabel>(root, "Container/Sprite/itemname");
		UILabel attr = Scene.Add<UILabel>(root, "Container/Sprite/attribute");
		UILabel desc = Scene.Add<UILabel>(root, "Container/Sprite/desc");
		UILabel lv = Scene.Add<UILabel>(root, "Container/Sprite/require/requireLV");
		GameObject require = lv.transform.parent.gameObject;
		UIGodUtensilTip tip = root.AddComponent<UIGodUtensilTip>();
		root.SetActive(true);
		// The require block stays hidden after activation and after SetItemData, until Start runs.
		Assert.False(require.activeSelf);

		tip.SetItemData(new UIGodUtensilTip.ItemData(Guid.NewGuid(), "Halo", "Atk+9", "Old relic", 321, 5));
		Assert.Equal(string.Empty, quality.spriteName);
		Assert.Equal("321", icon.spriteName);
		Assert.Equal("Halo", name.text);
		Assert.Equal("Atk+9", attr.text);
		Assert.Equal("Old relic", desc.text);
		Assert.False(require.activeSelf);

		// One frame runs Start, which is expected to show the require block with level text "100".
		Host.Frame();
		Assert.True(require.activeSelf);
		Assert.Equal("100", lv.text);
	}
}
