// UIPopScale grows a window past its size on enable, then settles it.
using UnityEngine;
using Xunit;

public class PopInTests : SceneTest
{
	/// <summary>
	/// Steps frames one at a time and returns the largest x scale seen, which catches an overshoot
	/// that the final scale would hide.
	/// </summary>
	static float Peak(Transform t, int frames)
	{
		float peak = 0f;
		for (int i = 0; i < frames; i++)
		{
			Host.Frame();
			peak = Mathf.Max(peak, t.localScale.x);
		}
		return peak;
	}

	[Fact]
	public void EnablingGrowsFromZeroPastTheSizeThenSettlesOnce()
	{
		GameObject window = Scene.Root("Window");
		window.transform.localScale = new Vector3(2f, 2f, 1f);
		UIPopScale pop = window.AddComponent<UIPopScale>();
		// Adding the component sets the scale to zero and leaves it disabled, yet frames still
		// grow the window: 1.1 after five frames, a peak of 2.2, which is 110% of the stored size
		// 2, and finally 2 again.
		Assert.Equal(Vector3.zero, window.transform.localScale);
		Assert.False(pop.enabled);
		Scene.Frames(5);
		Assert.Equal(1.1f, window.transform.localScale.x, 2);
		Assert.Equal(2.2f, Peak(window.transform, 10), 3);
		Scene.Frames(15);
		Assert.Equal(new Vector3(2f, 2f, 1f), window.transform.localScale);
		// With m_runOnlyOnce at its default, re-enabling keeps the settled size instead of
		// replaying the pop.
		window.SetActive(false);
		window.SetActive(true);
		Assert.Equal(new Vector3(2f, 2f, 1f), window.transform.localScale);
	}

	[Fact]
	public void WithoutRunOnlyOnceEveryEnableReplays()
	{
		GameObject window = Scene.Root("Window");
		window.SetActive(false);
		UIPopScale pop = window.AddComponent<UIPopScale>();
		pop.m_runOnlyOnce = false;
		// m_Start is the scale a replay starts from: re-enabling jumps to 0.5, peaks at 1.1 and
		// settles at 1.
		pop.m_Start = 0.5f;
		window.SetActive(true);
		Scene.Frames(30);
		window.SetActive(false);
		window.SetActive(true);
		Assert.True(pop.enabled);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), window.transform.localScale);
		Assert.Equal(1.1f, Peak(window.transform, 12), 3);
		Scene.Frames(15);
		Assert.Equal(Vector3.one, window.transform.localScale);
	}
}
