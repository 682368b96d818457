// UIAutoRenameItem's Rename menu numbers the children in the order they are listed.
using UnityEngine;
using Xunit;

public class RenameChildrenTests : SceneTest
{
	[Fact]
	public void RenameNumbersTheChildrenWithTheFormat()
	{
		GameObject grid = Scene.Root("Grid");
		for (int i = 0; i < 12; i++)
		{
			Scene.Child(grid, "Item" + (11 - i));
		}
		grid.AddComponent<UIAutoRenameItem>();
		grid.SendMessage("Rename");
		Assert.Equal("00", grid.transform.GetChild(0).name);
		Assert.Equal("01", grid.transform.GetChild(1).name);
		Assert.Equal("11", grid.transform.GetChild(11).name);
	}
}
