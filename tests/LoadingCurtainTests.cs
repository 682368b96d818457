// UILoadingComponent sizes its halves from UIRootScale_ZX and closes, then opens the curtain; the root scales by aspect.
using UnityEngine;
using Xunit;

public class LoadingCurtainTests : SceneTest
{
	/// <summary>
	/// Builds a root whose UIRootScale_ZX is set to 16 by 9 and runs one frame. The UIRoot is not
	/// added here, so the component returned is whatever the scaler set up.
	/// </summary>
	static UIRoot Root()
	{
		GameObject go = Scene.Root("UI Root");
		UIRootScale_ZX scale = go.AddComponent<UIRootScale_ZX>();
		scale.m_aspectRatioHeight = 16;
		scale.m_aspectRatioWidth = 9;
		Host.Frame();
		return go.GetComponent<UIRoot>();
	}

	[Fact]
	public void CurtainClosesThenOpensAndTheScreenCloses()
	{
		UIRoot root = Root();
		GameObject screen = Scene.Child(root.gameObject, "Loading");
		screen.SetActive(false);
		UILoadingComponent ui = screen.AddComponent<UILoadingComponent>();
		ui.m_w1 = Scene.Add<UITexture>(screen, "Left");
		ui.m_w2 = Scene.Add<UITexture>(screen, "Right");

		// The first SetCurtain activates the screen and sizes both halves to 910 by 1024. The
		// halves start offset to (∓910, ∓200) and slide to the centre: the left half is halfway at
		// x −455 after 0.6 s, and both are at zero by 1.3 s.
		ui.SetCurtain();
		Assert.True(screen.activeSelf);
		Assert.Equal(new[] { 910, 1024, 910, 1024 }, new[] { ui.m_w1.width, ui.m_w1.height, ui.m_w2.width, ui.m_w2.height });
		Assert.Equal(new Vector3(-910, -200, 0), ui.m_w1.transform.localPosition);
		Assert.Equal(new Vector3(910, 200, 0), ui.m_w2.transform.localPosition);
		Host.Run(0.6f);
		Assert.Equal(-455f, ui.m_w1.transform.localPosition.x, 1);
		Host.Run(0.7f);
		Assert.Equal(Vector3.zero, ui.m_w1.transform.localPosition);
		Assert.Equal(Vector3.zero, ui.m_w2.transform.localPosition);

		// The second call reverses the slide. The screen is still active after 1 s, and by 1.3 s
		// the halves are back at their start offsets and the screen is inactive.
		ui.SetCurtain();
		Host.Run(1f);
		Assert.True(screen.activeSelf);
		Host.Run(0.3f);
		Assert.Equal(new Vector3(-910, -200, 0), ui.m_w1.transform.localPosition);
		Assert.Equal(910f, ui.m_w2.transform.localPosition.x, 2);
		Assert.Equal(200f, ui.m_w2.transform.localPosition.y, 2);
		Assert.False(screen.activeSelf);
	}

	[Fact]
	public void NarrowScreenFixesTheWidthAndAResizeRescales()
	{
		Scene.Root("Camera").AddComponent<UICamera>();
		// A 1280 by 1024 screen is narrower than 16:9, so the root expects FixedSizeOfWidth, 1366
		// and 768 with the scaler disabled. After a resize to 1920 by 1080 it expects FixedSize at
		// 1024, and a root width of 1024 × 16 / 9 ≈ 1820.4.
		Host.SetScreenSize(1280, 1024);
		UIRoot root = Root();
		Assert.Equal(UIRoot.Scaling.FixedSizeOfWidth, root.scalingStyle);
		Assert.Equal(1366, root.manualHeight);
		Assert.Equal(768, root.minimumHeight);
		Assert.False(root.GetComponent<UIRootScale_ZX>().enabled);

		Host.SetScreenSize(1920, 1080);
		Host.Frame();
		Assert.Equal(UIRoot.Scaling.FixedSize, root.scalingStyle);
		Assert.Equal(1024, root.manualHeight);
		Vector2 size = UIRootScale_ZX.GetRootScaleSize();
		Assert.Equal(1820.4f, size.x, 1);
		Assert.Equal(1024f, size.y);
	}
}
