// UIModleShowComponent fills its name and tip labels.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks that SetName and SetTip write their strings into the two labels assigned here by hand,
/// each into its own label with nothing swapped.
/// </summary>
public class ModelLabelsTests : SceneTest
{
	[Fact]
	public void NameAndTipGoToTheirLabels()
	{
		GameObject root = Scene.Root("ModelShow");
		UIModleShowComponent show = root.AddComponent<UIModleShowComponent>();
		show.m_textName = Scene.Add<UILabel>(root, "Name");
		show.m_textTip = Scene.Add<UILabel>(root, "Tip");
		show.SetName("Hero");
		show.SetTip("Tap to turn");
		Assert.Equal("Hero", show.m_textName.text);
		Assert.Equal("Tap to turn", show.m_textTip.text);
	}
}
