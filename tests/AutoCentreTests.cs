// GG_ItemAutoCenterCompoent spaces the active items evenly around the centre.
using UnityEngine;
using Xunit;

public class AutoCentreTests : SceneTest
{
	/// <summary>
	/// Each item gets y = 5 and x = 100 times its index, so the asserts can tell that centring
	/// changes x only and keeps y.
	/// </summary>
	static GameObject[] Items(GameObject row, int count)
	{
		GameObject[] items = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			items[i] = Scene.Child(row, "Item" + i);
			items[i].transform.localPosition = new Vector3(i * 100f, 5f, 0f);
		}
		return items;
	}

	[Fact]
	public void StartTakesTheChildrenAndCentresTheActiveOnesAtTheirClosestSpacing()
	{
		GameObject row = Scene.Root("Row");
		GameObject[] items = Items(row, 4);
		// With item 1 inactive, the active x positions are 0, 200 and 250. Their closest gap, 50,
		// becomes the spacing, so the three are centred at -50, 0 and 50, while item 1 stays at
		// 100.
		items[3].transform.localPosition = new Vector3(250f, 5f, 0f);
		items[1].SetActive(false);
		GG_ItemAutoCenterCompoent centre = row.AddComponent<GG_ItemAutoCenterCompoent>();
		// The list is empty, and the test name says Start then takes the row's children.
		centre.m_item = new GameObject[0];
		Host.Frame();
		Assert.Equal(new Vector3(-50f, 5f, 0f), items[0].transform.localPosition);
		Assert.Equal(new Vector3(100f, 5f, 0f), items[1].transform.localPosition);
		Assert.Equal(new Vector3(0f, 5f, 0f), items[2].transform.localPosition);
		Assert.Equal(new Vector3(50f, 5f, 0f), items[3].transform.localPosition);

		// With item 1 active again, ReCheckItempostion spreads four items at the same spacing of
		// 50, in child order: -75, -25, 25, 75.
		items[1].SetActive(true);
		centre.ReCheckItempostion();
		Assert.Equal(new Vector3(-75f, 5f, 0f), items[0].transform.localPosition);
		Assert.Equal(new Vector3(-25f, 5f, 0f), items[1].transform.localPosition);
		Assert.Equal(new Vector3(25f, 5f, 0f), items[2].transform.localPosition);
		Assert.Equal(new Vector3(75f, 5f, 0f), items[3].transform.localPosition);
	}

	[Fact]
	public void ALoneActiveItemSitsAtTheCentre()
	{
		GameObject row = Scene.Root("Row");
		GameObject[] items = Items(row, 3);
		items[0].SetActive(false);
		items[2].SetActive(false);
		GG_ItemAutoCenterCompoent centre = row.AddComponent<GG_ItemAutoCenterCompoent>();
		// Here m_item lists the items. The inactive ones keep their place, so item 2 stays at 200,
		// and the single active item lands on 0.
		centre.m_item = new GameObject[] { items[0], items[1], items[2] };
		Host.Frame();
		Assert.Equal(new Vector3(0f, 5f, 0f), items[1].transform.localPosition);
		Assert.Equal(new Vector3(200f, 5f, 0f), items[2].transform.localPosition);
	}
}
