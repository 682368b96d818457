// UIMaterial shows an item by state, plays its tween and resets and hides itself when it ends.
using UnityEngine;
using Xunit;

public class MaterialSlotTests : SceneTest
{
	readonly UIMaterial m_slot;

	/// <summary>
	/// The slot's m_Tween scales the root to 2 over 0.5 s. A second tween, a disabled TweenAlpha,
	/// sits on the same object.
	/// </summary>
	public MaterialSlotTests()
	{
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject root = Scene.Root("Slot");
		root.SetActive(false);
		m_slot = root.AddComponent<UIMaterial>();
		m_slot.m_quality = Scene.Add<UISprite>(root, "quality");
		m_slot.m_item = Scene.Add<UISprite>(root, "item");
		m_slot.m_add = Scene.Add<UISprite>(root, "add");
		m_slot.m_stateText = Scene.Add<UISprite>(root, "state");
		TweenScale scale = root.AddComponent<TweenScale>();
		scale.to = new Vector3(2, 2, 2);
		scale.duration = 0.5f;
		root.AddComponent<TweenAlpha>().enabled = false;
		m_slot.m_Tween = scale;
		root.SetActive(true);
	}

	[Fact]
	public void ItemByStateThenTweenEndsResetAndHidden()
	{
		// Quality 3 expects "uibox_itemquality03", and icon 77 the sprite "77" from "Atlas_Items".
		// CanEquip shows "txt_kzb" with the green cross and tints the item new Color(0, 255, 255).
		m_slot.SetItemData(new UIMaterial.ItemData(9, "Gem", 77, 3, 2), UIMaterial.EState.CanEquip);
		Assert.Equal(new[] { "uibox_itemquality03", "Atlas_Items", "77", "txt_kzb", "ui_cross_green" }, new[] { m_slot.m_quality.spriteName, m_slot.m_item.atlas.name, m_slot.m_item.spriteName, m_slot.m_stateText.spriteName, m_slot.m_add.spriteName });
		Assert.True(m_slot.m_stateText.gameObject.activeSelf && m_slot.m_add.gameObject.activeSelf);
		Assert.Equal(new Color(0, 255, 255), m_slot.m_item.color);
		// A third argument replaces the item atlas, here with "Atlas_Grey".
		m_slot.SetItemData(new UIMaterial.ItemData(9, "Gem", 77, 3, 2), UIMaterial.EState.CanEquip, UILogicHelper.GetAtlasByName("Atlas_Grey"));
		Assert.Equal("Atlas_Grey", m_slot.m_item.atlas.name);

		int done = 0;
		m_slot.SetDelegate(() => done++);
		// At 0.3 s the scale is already above 1.5 and the callback has not run. By 0.6 s, past the
		// 0.5 s duration, it has run exactly once, the scale is back to one and the slot is
		// hidden.
		m_slot.PlayTween(true);
		Host.Run(0.3f);
		Assert.True(m_slot.transform.localScale.x > 1.5f);
		Assert.Equal(0, done);
		Host.Run(0.3f);
		Assert.Equal(1, done);
		Assert.Equal(Vector3.one, m_slot.transform.localScale);
		Assert.False(m_slot.gameObject.activeSelf);

		// The effect version expects quality 5 and sprite "12", and the state sprite is still
		// "txt_kzb".
		m_slot.SetEffectItemData(new UIMaterial.ItemData(4, "Ore", 12, 5, 0));
		Assert.Equal(new[] { "uibox_itemquality05", "12", "txt_kzb" }, new[] { m_slot.m_quality.spriteName, m_slot.m_item.spriteName, m_slot.m_stateText.spriteName });
	}

	[Theory]
	[InlineData(UIMaterial.EState.Normal, null, null)]
	[InlineData(UIMaterial.EState.CanMerge, "txt_khc", "ui_cross_green")]
	[InlineData(UIMaterial.EState.NoneExist, "txt_wuzb", null)]
	[InlineData(UIMaterial.EState.CanNotEquip, "txt_wzb", "ui_cross_black")]
	[InlineData(UIMaterial.EState.GodUtensilTip, "txt_kzb", "ui_cross_green")]
	public void StatesPickTheirMarks(UIMaterial.EState state, string text, string cross)
	{
		// Setting CanEquip first means every case starts with both marks visible and with
		// "txt_kzb" and the green cross. A null expectation therefore means that mark is hidden
		// and keeps that sprite. Only Normal resets the tint to (255, 255, 255, 255).
		m_slot.SetMaterialState(UIMaterial.EState.CanEquip);
		m_slot.SetMaterialState(state);
		Assert.Equal(text != null, m_slot.m_stateText.gameObject.activeSelf);
		Assert.Equal(cross != null, m_slot.m_add.gameObject.activeSelf);
		Assert.Equal(text ?? "txt_kzb", m_slot.m_stateText.spriteName);
		Assert.Equal(cross ?? "ui_cross_green", m_slot.m_add.spriteName);
		Assert.Equal(state == UIMaterial.EState.Normal ? new Color(255, 255, 255, 255) : new Color(0, 255, 255), m_slot.m_item.color);
	}
}
