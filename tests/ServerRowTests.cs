/*
 * Checks that UIServerItem.SetData writes the server name, state and role name into the labels
 * found by child name, and writes the number as the head sprite name, so 12 becomes "12".
 */
using UnityEngine;
using Xunit;

public class ServerRowTests : SceneTest
{
	[Fact]
	public void SetDataShowsServerStateRoleAndHeadIcon()
	{
		GameObject root = Scene.Root();
		UILabel server = Scene.Add<UILabel>(root, "ServerName");
		UILabel state = Scene.Add<UILabel>(root, "State");
		UILabel role = Scene.Add<UILabel>(root, "RoleName");
		UISprite head = Scene.Add<UISprite>(root, "RoleHead");
		UIServerItem item = root.AddComponent<UIServerItem>();

		item.SetData(new UIServerItem.ItemData("S7 Dawn", "Busy", "Arlen", 12));

		Assert.Equal("S7 Dawn", server.text);
		Assert.Equal("Busy", state.text);
		Assert.Equal("Arlen", role.text);
		Assert.Equal("12", head.spriteName);
	}
}
