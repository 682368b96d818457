// UIPartnerFragementCollect shows a partner or item with progress or attributes, stars and sources; UIRankProgress.
using System.Linq;
using UnityEngine;
using Xunit;

public class FragmentPanelTests : SceneTest
{
	/// <summary>
	/// Path prefix of the scroll view inside the sources panel, under which the grid, the row
	/// template and the tip all sit.
	/// </summary>
	const string Got = "Background/GotProcess/Sprite/Scroll View/";
	readonly UIPartnerFragementCollect m_ui;
	int m_closed;

	/// <summary>
	/// Creates a component at a path below the panel root, which keeps the constructor's long
	/// widget list short.
	/// </summary>
	T A<T>(string path) where T : Component
	{
		return Scene.Add<T>(m_ui.gameObject, path);
	}

	public FragmentPanelTests()
	{
		GameObject lib = Scene.Root("Atlases");
		// Every atlas lookup by name makes an atlas with that name, so the tests can read which
		// atlas the panel asked for, such as Atlas_Monsters for a partner.
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject root = Scene.Root("Fragment");
		// The root stays inactive while fields are wired and is activated only after all of them
		// are set.
		root.SetActive(false);
		var ui = m_ui = root.AddComponent<UIPartnerFragementCollect>();
		A<UIGrid>(Got + "Grid");
		// Row template for sources; filled rows are expected to be named by zero-padded id, so ids
		// 7 and 2 become "0007" and "0002".
		var row = A<UIGenPathItem>(Got + "Grid/Duplicate");
		row.m_title = A<UILabel>(Got + "Grid/Duplicate/title");
		row.m_state = A<UILabel>(Got + "Grid/Duplicate/state");
		row.m_dupLinebg = A<UISprite>(Got + "Grid/Duplicate/bg");
		// The tip starts hidden and is expected to appear only when the data has no sources.
		A<UILabel>(Got + "tip").gameObject.SetActive(false);
		ui.m_genPath = A<UIGotProcess>("Background/GotProcess");
		ui.m_ItemName = A<UILabel>("name");
		ui.m_ItemAttr = A<UILabel>("attr");
		ui.m_Title = A<UILabel>("title");
		ui.m_PartnerIcon = A<UISprite>("icon");
		ui.m_PartnerColor = A<UISprite>("frame");
		ui.m_Star = A<UIStarLv>("stars");
		// Five star sprites; the partner data is expected to light the first two.
		ui.m_Star.m_Stars = Enumerable.Range(0, 5).Select(i => A<UISprite>("stars/" + i)).ToArray();
		// Slider, value label and Foreground make up the bar that UIRankProgress drives; Value
		// reads the label, and the last test toggles Foreground.
		A<UISlider>("bar");
		A<UILabel>("bar/ProgressValue");
		A<Transform>("bar/Foreground");
		ui.m_CollectProgress = A<UIRankProgress>("bar");
		ui.flag = A<UISprite>("flag").gameObject;
		ui.mask = A<UIEventListener>("Mask").gameObject;
		root.SetActive(true);
		// Counts closes, so the mask click can be checked as exactly one call.
		ui.m_delegateClose = () => m_closed++;
	}

	/// <summary>
	/// Only the partner flag, the requirement and the sources vary; the fixed 12, 3 and 4 come back
	/// as icon_12 or 12, quality 03, and a collected count of 4.
	/// </summary>
	static UIPartnerFragementCollect.Data Data(bool partner, int require, params UIGenPathItem.Data[] paths)
	{
		return new UIPartnerFragementCollect.Data("Lynx", "Atk+30", "Collect", 12, 3, 4, require, paths.ToList(), 2, partner, "piece", "No source yet");
	}

	UILabel Tip
	{
		get { return m_ui.transform.Find(Got + "tip").GetComponent<UILabel>(); }
	}

	string Value
	{
		get { return m_ui.m_CollectProgress.GetComponentInChildren<UILabel>().text; }
	}

	[Fact]
	public void PartnerShowsProgressStarsAndSourcesAndMaskCloses()
	{
		m_ui.SetData(Data(true, 10, new UIGenPathItem.Data(7, "Cave", "Open", true), new UIGenPathItem.Data(2, "Shop", "Closed", false)));
		// Four collected against a requirement of 10 gives the text "4/10" and, on the next line,
		// a slider value of 0.4.
		Assert.Equal(new[] { "icon_12", "Atlas_Monsters", "uibox_itemquality03", "4/10", "Lynx", "Collect", "piece" },
			new[] { m_ui.m_PartnerIcon.spriteName, m_ui.m_PartnerIcon.atlas.name, m_ui.m_PartnerColor.spriteName, Value, m_ui.m_ItemName.text, m_ui.m_Title.text, m_ui.flag.GetComponent<UISprite>().spriteName });
		Assert.Equal(0.4f, m_ui.m_CollectProgress.GetComponent<UISlider>().value);
		Assert.Equal((Color)new Color32(62, 137, 199, 255), m_ui.m_ItemName.color);
		// With a requirement, the attribute label hides and the progress bar shows; the tip hides
		// because sources are present.
		Assert.Equal(new[] { false, true, false }, new Component[] { m_ui.m_ItemAttr, m_ui.m_CollectProgress, Tip }.Select(c => c.gameObject.activeSelf));
		Assert.Equal(new[] { true, true, false, false, false }, m_ui.m_Star.m_Stars.Select(s => s.gameObject.activeSelf));
		// Only active grid children are compared, so the row template is expected not to be among
		// them.
		Assert.Equal(new[] { "0007", "0002" }, m_ui.transform.Find(Got + "Grid").Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
		Scene.Click(m_ui.mask);
		Assert.Equal(1, m_closed);
	}

	[Fact]
	public void ItemWithoutSourcesShowsTipAndPartnerWithoutRequirementShowsAttributes()
	{
		m_ui.SetData(Data(false, 10));
		// An item uses its plain id as the sprite on Atlas_Items, and with no sources the tip
		// shows the fallback text.
		Assert.Equal(new[] { "12", "Atlas_Items", "No source yet" }, new[] { m_ui.m_PartnerIcon.spriteName, m_ui.m_PartnerIcon.atlas.name, Tip.text });
		Assert.True(Tip.gameObject.activeSelf);
		// A requirement of 0 swaps the progress bar for the attribute text.
		m_ui.SetData(Data(true, 0));
		Assert.Equal("Atk+30", m_ui.m_ItemAttr.text);
		Assert.True(m_ui.m_ItemAttr.gameObject.activeSelf);
		Assert.False(m_ui.m_CollectProgress.gameObject.activeSelf);
	}

	[Fact]
	public void ProgressHidesAnEmptyBarShowsTextForNoMaximumAndGathersOnlyAtTheMaximum()
	{
		UIRankProgress bar = m_ui.m_CollectProgress;
		GameObject fore = bar.transform.Find("Foreground").gameObject;
		// Zero progress hides Foreground and shows "0/5" without counting as gathered.
		bar.SetProgress(0, 5);
		Assert.Equal("0/5", Value);
		Assert.False(fore.activeSelf);
		Assert.False(bar.GatherAll());
		// A maximum of -1 shows the given text and fills the slider to 1.
		bar.SetProgress(3, -1, "MAX");
		Assert.Equal("MAX", Value);
		Assert.Equal(1f, bar.GetComponent<UISlider>().value);
		Assert.True(fore.activeSelf);
		// GatherAll is expected true only when the value equals the maximum: 5 of 5 gives true,
		// and 6 of 5 gives false.
		bar.SetProgress(5, 5);
		Assert.True(bar.GatherAll());
		bar.SetProgress(6, 5);
		Assert.False(bar.GatherAll());
	}
}
