// UIMaskComponent dims the screen and its collider follows the texture's size.
using UnityEngine;
using Xunit;

public class DimMaskTests : SceneTest
{
	[Fact]
	public void MaskIsTranslucentBlackAndItsColliderFollowsTheWidget()
	{
		// Adding UIMaskComponent is expected to leave an 8 by 8 texture tinted black at alpha 0.78
		// and a BoxCollider that matches the widget. The collider should resize when the widget's
		// dimensions change.
		GameObject mask = Scene.Child(Scene.Root("Panel"), "Mask");
		mask.AddComponent<UIMaskComponent>();
		UITexture texture = mask.GetComponent<UITexture>();
		BoxCollider box = mask.GetComponent<BoxCollider>();
		Assert.Equal(8, texture.mainTexture.width);
		Assert.Equal(8, texture.mainTexture.height);
		Assert.Equal(new Color(0f, 0f, 0f, 0.78f), texture.color);
		Assert.Equal(new Vector3(texture.width, texture.height, box.size.z), box.size);
		texture.SetDimensions(1280, 720);
		Assert.Equal(new Vector3(1280, 720, box.size.z), box.size);
	}
}
