// UIGodUtensil frames its item, toggles the enhance marks and effects, and reveals attribute lines one by one.
using System.Linq;
using UnityEngine;
using Xunit;

public class GodUtensilSlotTests : SceneTest
{
	readonly UIGodUtensil m_slot;

	public GodUtensilSlotTests()
	{
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject root = Scene.Root("GodUtensil");
		// Inactive while the slot's fields are assigned, then activated at the end of the
		// constructor.
		root.SetActive(false);
		m_slot = root.AddComponent<UIGodUtensil>();
		m_slot.m_ItemBG = Scene.Add<UISprite>(root, "bg");
		m_slot.m_Item = Scene.Add<UISprite>(root, "item");
		m_slot.m_enhance = Scene.Add<UISprite>(root, "enhance");
		m_slot.m_GodUtensilUpGradeEffect = Scene.Child(root, "UpEffect");
		m_slot.m_GodUtensilUpGradeActiveEffect = Scene.Child(root, "ActiveEffect");
		m_slot.m_obj = Scene.Child(root, "Attrs");
		// The attr label is the template for attribute lines and carries the position and alpha
		// tweens that each line uses.
		m_slot.m_Attr = Scene.Add<UILabel>(root, "Attrs/attr").gameObject;
		m_slot.m_Attr.AddComponent<TweenPosition>();
		m_slot.m_Attr.AddComponent<TweenAlpha>();
		// The enhance mark, both effects and the template all start hidden, so each toggle below
		// begins from off.
		foreach (GameObject go in new[] { m_slot.m_enhance.gameObject, m_slot.m_GodUtensilUpGradeEffect, m_slot.m_GodUtensilUpGradeActiveEffect, m_slot.m_Attr })
		{
			go.SetActive(false);
		}
		root.SetActive(true);
	}

	string[] Lines(bool shown)
	{
		// Texts of the line labels in the given shown state, leaving out the template.
		return m_slot.m_obj.transform.Cast<Transform>().Where(t => t.gameObject != m_slot.m_Attr && t.gameObject.activeSelf == shown).Select(t => t.GetComponent<UILabel>().text).ToArray();
	}

	[Fact]
	public void FrameEnhanceEffectsAndAttributeLines()
	{
		// The "+3" in the name is expected to add "_3" to the frame sprite, and "Blade" alone
		// gives the plain uibox_sqquality04.
		m_slot.SetItemData(new UIGodUtensil.ItemData(3, "Blade+3", 66, 4, 1));
		string levelled = m_slot.m_ItemBG.spriteName;
		m_slot.SetItemData(new UIGodUtensil.ItemData(3, "Blade", 66, 4, 1));
		Assert.Equal(new[] { "uibox_sqquality04_3", "uibox_sqquality04", "Atlas_Items", "66" }, new[] { levelled, m_slot.m_ItemBG.spriteName, m_slot.m_Item.atlas.name, m_slot.m_Item.spriteName });

		m_slot.ActiveEnhance(true);
		Assert.True(m_slot.m_enhance.gameObject.activeSelf && m_slot.m_GodUtensilUpGradeActiveEffect.activeSelf && m_slot.IsActivedEnhance());
		m_slot.ActiveEnhance(false);
		Assert.False(m_slot.m_enhance.gameObject.activeSelf || m_slot.m_GodUtensilUpGradeActiveEffect.activeSelf);
		m_slot.ShowUpGradeEffect();
		Assert.True(m_slot.m_GodUtensilUpGradeEffect.activeSelf);

		// The string is split on semicolons into three lines, and all of them start hidden.
		m_slot.SetAttrChangeStr("Atk+1;Def+2;Hp+3");
		Assert.Equal(new[] { "Atk+1", "Def+2", "Hp+3" }, Lines(false));
		// After 0.1 s no line shows, after 0.3 s in total one line shows, and after 0.8 s all
		// three show.
		Host.Run(0.1f);
		Assert.Empty(Lines(true));
		Host.Run(0.2f);
		Assert.Equal(new[] { "Atk+1" }, Lines(true));
		// Child 0 of m_obj is the template added in the constructor, so child 1 is the first line,
		// and its position tween is expected to be running.
		Assert.True(m_slot.m_obj.transform.GetChild(1).GetComponent<TweenPosition>().enabled);
		Host.Run(0.5f);
		Assert.Equal(new[] { "Atk+1", "Def+2", "Hp+3" }, Lines(true));
	}

	[Fact]
	public void NewAttributeLinesReplaceTheOldOnes()
	{
		m_slot.SetAttrChangeStr("Atk+1;Def+2");
		Host.Run(0.3f);
		// A second call while lines are still appearing is expected to drop the earlier lines,
		// leaving only "Crit+4" and nothing hidden.
		m_slot.SetAttrChangeStr("Crit+4");
		Host.Run(0.5f);
		Assert.Empty(Lines(false));
		Assert.Equal(new[] { "Crit+4" }, Lines(true));
	}
}
