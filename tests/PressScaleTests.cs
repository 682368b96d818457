// UIPressScale shrinks a pressed button, widening its collider, and restores on release.
using UnityEngine;
using Xunit;

public class PressScaleTests : SceneTest
{
	/// <summary>
	/// Builds a 2×2 button with a 100×40 sprite that resizes its own box collider, plus a
	/// UIPressScale with the given factor.
	/// </summary>
	static UISprite Button(float scale)
	{
		GameObject go = Scene.Child(Scene.Root("Panel"), "BtnOK");
		go.transform.localScale = new Vector3(2f, 2f, 1f);
		go.AddComponent<BoxCollider>();
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.SetDimensions(100, 40);
		sprite.autoResizeBoxCollider = true;
		go.AddComponent<UIPressScale>().m_Scale = scale;
		return sprite;
	}

	[Fact]
	public void PressShrinksAndWidensTheColliderAndReleaseRestores()
	{
		UISprite sprite = Button(0.9f);
		BoxCollider box = sprite.GetComponent<BoxCollider>();
		Scene.Press(sprite.gameObject, true);
		// Pressing multiplies every axis, z included, by the factor: 2 × 0.9 = 1.8 and 1 × 0.9 =
		// 0.9.
		Assert.Equal(new Vector3(1.8f, 1.8f, 0.9f), sprite.transform.localScale);
		Assert.False(sprite.autoResizeBoxCollider);
		// Auto-resize is switched off and the collider is divided by the factor, 100 / 0.9 ≈
		// 111.1, so 111.1 × 1.8 keeps its world width at 200 while the button shrinks.
		Assert.Equal(new Vector3(100f / 0.9f, 40f / 0.9f, 1f / 0.9f), box.size);
		Scene.Press(sprite.gameObject, false);
		Assert.Equal(new Vector3(2f, 2f, 1f), sprite.transform.localScale);
		Assert.True(sprite.autoResizeBoxCollider);
		Assert.Equal(new Vector3(100f, 40f, 1f), box.size);
	}

	[Fact]
	public void EnlargingPressLeavesTheColliderAlone()
	{
		UISprite sprite = Button(1.2f);
		Scene.Press(sprite.gameObject, true);
		Assert.Equal(new Vector3(2.4f, 2.4f, 1.2f), sprite.transform.localScale);
		// A factor above 1 scales the button up but leaves auto-resize on and the collider at
		// 100×40.
		Assert.True(sprite.autoResizeBoxCollider);
		Assert.Equal(new Vector3(100f, 40f, 1f), sprite.GetComponent<BoxCollider>().size);
		Scene.Press(sprite.gameObject, false);
		Assert.Equal(new Vector3(2f, 2f, 1f), sprite.transform.localScale);
	}
}
