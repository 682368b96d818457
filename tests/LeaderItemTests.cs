// UISetLeaderItem shows the leader's quality, icon and frame.
using UnityEngine;
using Xunit;

public class LeaderItemTests : SceneTest
{
	[Fact]
	public void ItemShowsQualityIconAndLeaderFrame()
	{
		GameObject root = Scene.Root("LeaderItem");
		UISetLeaderItem item = root.AddComponent<UISetLeaderItem>();
		item.m_Quality = Scene.Add<UISprite>(root, "Quality");
		item.m_Icon = Scene.Add<UISprite>(root, "Icon");
		item.m_Framel = Scene.Add<UISprite>(root, "Frame");
		// Quality 3 and id 1203 are expected as "uibox_quality03" and "icon_1203".
		item.SetItemData(new UISetLeaderComponent.LeaderIconData(1203, 3));
		Assert.Equal("uibox_quality03", item.m_Quality.spriteName);
		Assert.Equal("icon_1203", item.m_Icon.spriteName);
		// SetLeader only switches the frame on or off.
		item.SetLeader(false);
		Assert.False(item.m_Framel.gameObject.activeSelf);
		item.SetLeader(true);
		Assert.True(item.m_Framel.gameObject.activeSelf);
	}

	[Fact]
	public void MissingQualityAndFrameAreSkipped()
	{
		// Quality and frame are left unset, and the calls below are expected to complete and still
		// set the icon, even with a quality of 12.
		GameObject root = Scene.Root("LeaderItem");
		UISetLeaderItem item = root.AddComponent<UISetLeaderItem>();
		item.m_Icon = Scene.Add<UISprite>(root, "Icon");
		item.SetItemData(new UISetLeaderComponent.LeaderIconData(7, 12));
		item.SetLeader(true);
		Assert.Equal("icon_7", item.m_Icon.spriteName);
	}
}
