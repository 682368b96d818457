// UICenterOnChild_ZX scales, colours and selects items by their distance from the panel's centre.
using UnityEngine;
using Xunit;

public class CentreOnChildTests : SceneTest
{
	/// <summary>
	/// Builds UIRoot, then Scroll (a panel with a 1000 by 400 clip region and a scroll view), then
	/// Grid with one item per position. Each item holds a Bg sprite with a collider and an Icon
	/// sprite under it. The root is scaled by 0.002, so 100 local units become 0.2 in world space.
	/// </summary>
	static UICenterOnChild_ZX Build(UIScrollView.Movement movement, Vector3 momentum, params Vector3[] items)
	{
		GameObject root = Scene.Root("UIRoot");
		Scene.Add<UIPanel>(root, "Scroll").baseClipRegion = new Vector4(0f, 0f, 1000f, 400f);
		UIScrollView scroll = Scene.Add<UIScrollView>(root, "Scroll");
		scroll.movement = movement;
		scroll.currentMomentum = momentum;
		GameObject grid = Scene.Child(root, "Scroll/Grid");
		for (int i = 0; i < items.Length; i++)
		{
			Scene.Add<UISprite>(grid, "Item" + i + "/Bg").gameObject.AddComponent<BoxCollider>();
			Scene.Add<UISprite>(grid, "Item" + i + "/Bg/Icon");
			grid.transform.GetChild(i).localPosition = items[i];
		}
		root.transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
		return grid.AddComponent<UICenterOnChild_ZX>();
	}

	/// <summary>
	/// Checks one item's Bg. It must have a uniform scale and rise by (scale − 1) × 200 on y. When
	/// selected it is white with a live collider; otherwise it is grey with the collider off.
	/// </summary>
	static void AssertItem(UICenterOnChild_ZX centre, int i, float scale, bool selected)
	{
		Transform bg = centre.transform.GetChild(i).GetChild(0);
		Color colour = selected ? Color.white : Color.gray;
		Assert.Equal(scale, bg.localScale.x, 3);
		Assert.Equal((scale - 1f) * 200f, bg.localPosition.y, 2);
		Assert.Equal(colour, bg.GetComponent<UISprite>().color);
		Assert.Equal(colour, bg.GetChild(0).GetComponent<UISprite>().color);
		Assert.Equal(selected, bg.collider.enabled);
	}

	[Fact]
	public void ItemsNearTheCentreGrowBrightenAndTheLastOfThemIsSelected()
	{
		UICenterOnChild_ZX centre = Build(UIScrollView.Movement.Horizontal, Vector3.zero,
			new Vector3(0f, 0f, 0f), new Vector3(100f, 0f, 0f), new Vector3(400f, 0f, 0f));
		// The expected scales fit 1 + (1.2 − d) / 1.2, where d is the world distance from the
		// centre. Item 1 at 100 units has d = 0.2, giving 1 + 1/1.2. Item 2 at 400 units has d =
		// 0.8, giving 1 + 0.4/1.2. Items 0 and 1 are both selected, yet SelectedItem is item 1.
		AssertItem(centre, 0, 2f, true);
		AssertItem(centre, 1, 1f + 1f / 1.2f, true);
		AssertItem(centre, 2, 1f + 0.4f / 1.2f, false);
		Assert.Same(centre.transform.GetChild(1), centre.SelectedItem);

		centre.transform.localPosition = new Vector3(-400f, 0f, 0f);
		centre.OnScrollEffect();
		AssertItem(centre, 0, 1f + 0.4f / 1.2f, false);
		AssertItem(centre, 1, 1.5f, false);
		AssertItem(centre, 2, 2f, true);
		Assert.Same(centre.transform.GetChild(2), centre.SelectedItem);

		// Scrolled far past the last item, item 2 is expected at 1 + 0.2/1.2 and unselected, while
		// SelectedItem still holds item 2.
		centre.transform.localPosition = new Vector3(-2000f, 0f, 0f);
		centre.OnScrollEffect();
		AssertItem(centre, 2, 1f + 0.2f / 1.2f, false);
		Assert.Same(centre.transform.GetChild(2), centre.SelectedItem);
	}

	[Fact]
	public void VerticalListsMeasureYFromTheCentreLessTheMomentum()
	{
		UICenterOnChild_ZX centre = Build(UIScrollView.Movement.Vertical, new Vector3(0f, 0.1f, 0f),
			new Vector3(0f, 0f, 0f), new Vector3(300f, -175f, 0f));
		// Item 1 sits 0.6 out on x yet gets the full scale of 2, so x plays no part for a vertical
		// list. The momentum is expected to be zeroed afterwards.
		AssertItem(centre, 0, 1f + 0.85f / 1.2f, false);
		AssertItem(centre, 1, 2f, true);
		Assert.Same(centre.transform.GetChild(1), centre.SelectedItem);
		Assert.Equal(Vector3.zero, centre.mScrollView.currentMomentum);
	}

	[Fact]
	public void WithoutAScrollViewAboveItDisablesItself()
	{
		GameObject grid = Scene.Child(Scene.Root("UIRoot"), "Grid");
		Assert.False(grid.AddComponent<UICenterOnChild_ZX>().enabled);
	}
}
