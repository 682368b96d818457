// UILogicHelper's rules and the hooks the game's systems fill.
using System;
using UnityEngine;
using Xunit;

public class UIRulesTests : SceneTest
{
	/// <summary>
	/// Makes an atlas whose object has the given name and whose material uses the given shader.
	/// </summary>
	static UIAtlas Atlas(string name, Shader shader)
	{
		UIAtlas atlas = Scene.Add<UIAtlas>(Scene.Root(name), "");
		atlas.spriteMaterial = new Material(shader);
		return atlas;
	}

	/// <summary>
	/// Formats a colour as whole 0 to 255 channels. Rounding makes float colours such as 72/255
	/// compare exactly.
	/// </summary>
	static string Rgb(Color c)
	{
		return (int)Math.Round(c.r * 255) + "," + (int)Math.Round(c.g * 255) + "," + (int)Math.Round(c.b * 255);
	}

	[Fact]
	public void GameHooksDriveAtlasesShadersLookupsSoundsAndLinks()
	{
		Shader grey = Host.RegisterShader("_Grey Colored (SoftClip)");
		Shader normal = Host.RegisterShader("Unlit/Transparent Colored");
		// The shaders are registered first so InitShader can look them up by name.
		UILogicHelper.InitShader();
		UIAtlas items = Atlas("Atlas_Items", normal), items1 = Atlas("Atlas_Items1", normal);
		int lookups = 0;
		UILogicHelper.m_delegateGetAtlasByName = n => { lookups++; return n == "Atlas_Items" ? items : n == "Atlas_Items1" ? items1 : null; };

		// The (Clone) suffix is dropped before lookup: Atlas_Items turns grey while Atlas_Items1
		// keeps its shader.
		UILogicHelper.ChangeAtlasGreyShader("Atlas_Items(Clone)");
		Assert.Same(grey, items.spriteMaterial.shader);
		Assert.Same(normal, items1.spriteMaterial.shader);
		UILogicHelper.DestroyGreyAtlasClone("Atlas_Items(Clone)");
		Assert.Same(normal, items.spriteMaterial.shader);
		// An unknown name makes the hook return null, and the call must not throw.
		UILogicHelper.ChangeAtlasGreyShader("Atlas_Unknown");

		UILogicHelper.InitItemAtlas();
		Assert.Same(items, UILogicHelper.m_atlasItemIconOld);
		Assert.Same(items1, UILogicHelper.m_atlasItemIconNew);
		// A second InitItemAtlas makes no lookup, so the atlases found by the first call are kept.
		lookups = 0;
		UILogicHelper.InitItemAtlas();
		Assert.Equal(0, lookups);
		Assert.Same(items1, UILogicHelper.GetAtlasByName("Atlas_Items1"));

		Guid id = Guid.NewGuid();
		string asked = null;
		// Both hooks write their arguments into asked, which shows what is passed on.
		// GetItemFlagType passes 0 as the second value when none is given.
		UILogicHelper.m_delegateGetItemBgType = (g, d) => { asked = g + "/" + d; return UIBagItem.EItemBgType.Crystal; };
		UILogicHelper.m_delegateGetItemFlagType = (g, d) => { asked = g + "/" + d; return UIBagItem.EItemFalgType.Fragment; };
		Assert.Equal(UIBagItem.EItemBgType.Crystal, UILogicHelper.GetItemBgType(id, 7));
		Assert.Equal(id + "/7", asked);
		Assert.Equal(UIBagItem.EItemFalgType.Fragment, UILogicHelper.GetItemFlagType(id));
		Assert.Equal(id + "/0", asked);

		// This call comes before the sound hook is assigned here and must not throw.
		UILogicHelper.PlaySoundById(5);
		uint played = 0;
		UILogicHelper.m_delegatePlaySound = s => played = s;
		UILogicHelper.PlaySoundById(42);
		Assert.Equal(42u, played);

		// Without a text hook the input comes back unchanged. With the hook, the index defaults to
		// -1.
		Assert.Equal("[url=a]x[/url]", UILogicHelper.GetUrlTextInLable("[url=a]x[/url]", 3));
		UILogicHelper.m_delegateGetText = (t, i) => t + "#" + i;
		Assert.Equal("link#2", UILogicHelper.GetUrlTextInLable("link", 2));
		Assert.Equal("link#-1", UILogicHelper.GetUrlTextInLable("link"));
		Assert.Equal("T:TITLE", LogicHelper.GetUIStringById("TITLE"));
	}

	/// <summary>
	/// Qualities 6 and 7 give red and 8 falls back to white. With partner set, 6 and 7 fold to 3
	/// and 4 first and take their colours.
	/// </summary>
	[Theory]
	[InlineData(1u, false, "255,255,255")]
	[InlineData(2u, false, "72,179,72")]
	[InlineData(3u, false, "62,137,199")]
	[InlineData(4u, false, "163,73,164")]
	[InlineData(5u, false, "255,127,39")]
	[InlineData(6u, false, "255,0,0")]
	[InlineData(7u, false, "255,0,0")]
	[InlineData(8u, false, "255,255,255")]
	[InlineData(6u, true, "62,137,199")]
	[InlineData(7u, true, "163,73,164")]
	public void QualityColourFollowsTheTableAndPartnerQualitiesAreFoldedFirst(uint quality, bool partner, string rgb)
	{
		Assert.Equal(rgb, Rgb(UILogicHelper.GetQualityColor(quality, partner)));
	}

	/// <summary>
	/// General mode wraps the text in the table colour and ends with [FFFFFF]; for example 48B348
	/// is 72,179,72, the colour of quality 2. The other mode uses its own palette and ends with
	/// [-]. Qualities 1 and 9 come back unwrapped.
	/// </summary>
	[Theory]
	[InlineData(1u, true, false, "x")]
	[InlineData(2u, true, false, "[48B348]x[FFFFFF]")]
	[InlineData(2u, false, false, "[1dff00]x[-]")]
	[InlineData(5u, true, false, "[FF7F27]x[FFFFFF]")]
	[InlineData(5u, false, false, "[ffea00]x[-]")]
	[InlineData(7u, false, false, "[FF0000]x[-]")]
	[InlineData(9u, true, false, "x")]
	[InlineData(9u, false, false, "x")]
	[InlineData(4u, true, true, "[3E89C7]x[FFFFFF]")]
	public void QualityTextWrapsInTheColourOfItsMode(uint quality, bool general, bool partner, string expected)
	{
		Assert.Equal(expected, UILogicHelper.GetQualityColor("x", quality, general, partner));
	}

	[Fact]
	public void PartnerQualityFoldsTriangularSumsAndItemQualityUnfoldsThem()
	{
		// A count folds to the largest q whose unfolded value does not go past it. 3 lies between
		// unfolded 2 (q=2) and 4 (q=3), so it folds to 2. 7 equals unfolded[4], so it folds to 4.
		uint[] folded = { 0, 1, 2, 2, 3, 3, 3, 4 };
		for (uint c = 0; c < folded.Length; c++)
		{
			Assert.Equal(folded[c], UILogicHelper.GetPartnerQuality(c, true));
		}
		// Without the flag, the value passes through unchanged.
		Assert.Equal(7u, UILogicHelper.GetPartnerQuality(7));
		uint[] unfolded = { 0, 1, 2, 4, 7, 11 };
		for (uint q = 0; q < unfolded.Length; q++)
		{
			// Folding each unfolded value gives back q, so the two functions undo each other on
			// these points.
			Assert.Equal(unfolded[q], UILogicHelper.GetPartnerQualityByItemQuality(q));
			Assert.Equal(q, UILogicHelper.GetPartnerQuality(unfolded[q], true));
		}
	}

	[Fact]
	public void AssignedHooksOverrideTheBuiltInQualityRules()
	{
		// When its flag is true, the hook ignores the count and returns 5. Quality 1 in partner
		// mode therefore takes the colour of quality 5.
		UILogicHelper.m_delegateGetPartnerQuality = (c, t) => t ? 5u : c;
		Assert.Equal("255,127,39", Rgb(UILogicHelper.GetQualityColor(1, true)));
		Assert.Equal("[FF7F27]x[FFFFFF]", UILogicHelper.GetQualityColor("x", 1, true, true));
		// These hooks replace the built-in results completely.
		UILogicHelper.m_delegateGetQualityColor = (q, p) => Color.black;
		UILogicHelper.m_delegateGetQualityColorMore = (s, q, g, p) => s + q + g + p;
		Assert.Equal("0,0,0", Rgb(UILogicHelper.GetQualityColor(2)));
		Assert.Equal("x2FalseTrue", UILogicHelper.GetQualityColor("x", 2, false, true));
	}

	[Fact]
	public void ChineseNumeralsComeFromTheStringTableWithinZeroToTen()
	{
		// The hook returns eleven names split by |. Indices 0 to 10 select a name, and 11 or -1
		// give an empty string.
		UILogicHelper.m_delegateGetUIStringById = id => id == "CHILESE_NUMS" ? "n0|n1|n2|n3|n4|n5|n6|n7|n8|n9|n10" : id;
		Assert.Equal("n0", UILogicHelper.GetZhongWenShuZi(0));
		Assert.Equal("n3", UILogicHelper.GetZhongWenShuZi(3));
		Assert.Equal("n10", UILogicHelper.GetZhongWenShuZi(10));
		Assert.Equal("", UILogicHelper.GetZhongWenShuZi(11));
		Assert.Equal("", UILogicHelper.GetZhongWenShuZi(-1));
	}
}
