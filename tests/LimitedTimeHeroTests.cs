// UILimitTimeHeroComponent with UILimitHeroItemContainer, UILimitHeroRankItem and UILimitHeroScoreRankItem.
using System.Linq;
using UnityEngine;
using Xunit;

public class LimitedTimeHeroTests : SceneTest
{
	readonly GameObject m_root;
	readonly UILimitTimeHeroComponent m_ui;

	/// <summary>
	/// Adds a UILabel at a slash-separated path under the screen root. It is used both for labels
	/// stored in component fields and for labels the component is left to find by path.
	/// </summary>
	UILabel L(string path)
	{
		return Scene.Add<UILabel>(m_root, path);
	}

	UISprite S(string path)
	{
		return Scene.Add<UISprite>(m_root, path);
	}

	/// <summary>
	/// Turns each value into text and joins them with "|". Any Component becomes its GameObject's
	/// activeSelf, so one assert can check texts and visibility together: J("a", hiddenLabel) gives
	/// "a|False".
	/// </summary>
	static string J(params object[] values)
	{
		return string.Join("|", values.Select(v => v is Component ? ((Component)v).gameObject.activeSelf : v));
	}

	/// <summary>
	/// The root stays inactive while every field is wired, so the component's Awake and OnEnable
	/// run only at the final SetActive(true), when all references exist.
	/// </summary>
	public LimitedTimeHeroTests()
	{
		m_root = Scene.Root("LimitTimeHero");
		m_root.SetActive(false);
		var ui = m_ui = m_root.AddComponent<UILimitTimeHeroComponent>();
		// These labels are created only by path and never assigned to a field. The first test
		// reads ".../CenterLabel/Last" by path and expects the component to have filled in its
		// text.
		foreach (string path in new[] { "UILabel/Info", "UIButtonAtlas/CallOnce/buyvalue", "UIButtonAtlas/CallTen/buyvalue", "UILabel/NotCanFiveStarStr/CenterLabel", "UILabel/NotCanFiveStarStr/CenterLabel/Last", "UILabel/NotCanFiveStarStr/Pre" })
		{
			L(path);
		}
		ui.m_callHeroOnce = Scene.Add<UIButton>(m_root, "UIButtonAtlas/CallOnce");
		ui.m_callHeroTen = Scene.Add<UIButton>(m_root, "UIButtonAtlas/CallTen");
		// One Close button backs three fields, so all three refer to the same UIButton.
		ui.m_goToShop = ui.m_wenHao = ui.m_closeButton = Scene.Add<UIButton>(m_root, "Close");
		// A placeholder handler is added before activation, and the first test asserts that
		// onClick is empty afterwards.
		ui.m_closeButton.onClick.Add(new EventDelegate(() => { }));
		Scene.Add<UIButton>(m_root, "Info/BLACK - BG");
		ui.m_infoText = L("Info/Text");
		// The info panel is the "Info" object, which is the parent of the text label and also
		// holds the "BLACK - BG" button.
		ui.m_infoPanel = ui.m_infoText.transform.parent.gameObject;
		var head = Scene.Add<UILimitHeroItemContainer>(m_root, "Hero");
		ui.m_heroHeadContainer = head.gameObject;
		ui.m_heroHeadContainer.AddComponent<UIButton>();
		head.m_heroIcon = S("Hero/icon");
		head.m_heroNameLabel = L("Hero/name");
		head.m_heroFrame = S("Hero/frame");
		head.m_heroFrame.gameObject.AddComponent<UIButton>();
		head.m_heroStar = Scene.Add<UIStarLv>(m_root, "Hero/stars");
		// Five star sprites. After a call made with 3, the test expects index 2 to be active and
		// index 3 inactive.
		head.m_heroStar.m_Stars = Enumerable.Range(0, 5).Select(i => S("Hero/stars/" + i)).ToArray();
		ui.m_rankRewardGrid = Scene.Add<UITable>(m_root, "Rewards");
		// Both reward templates live under "Templates", which is hidden below. Rows added through
		// AddRankRewardItem appear in m_rankRewardGrid as clones named "One(Clone)" or
		// "Two(Clone)".
		ui.m_rankRewardItemOne = RewardRow("One");
		ui.m_rankRewardItemTwo = RewardRow("Two");
		ui.m_scroeRankGrid = Scene.Add<LoopScrollView_ZX>(m_root, "Ranking");
		var r = Scene.Add<UILimitHeroScoreRankItem>(m_root, "Templates/Rank");
		ui.m_scroeRankItem = r.gameObject;
		r.m_rankIcon = S("Templates/Rank/icon");
		r.m_nameLabel = L("Templates/Rank/name");
		r.m_scoreLabel = L("Templates/Rank/score");
		r.m_scoreRankLabel = L("Templates/Rank/rank");
		// Hiding the template parent keeps the originals out of view, so only active clones count
		// as rows.
		Scene.Child(m_root, "Templates").SetActive(false);
		ui.m_activeTime = L("Time");
		ui.m_callHeroOnceInfoLabel = L("Once/cd");
		ui.m_freeDiamondOnceLabel = L("Once/free");
		ui.m_dimaondOnceLabel = L("Once/price");
		ui.m_freeDiamondOnceIcon = S("Once/diamond").gameObject;
		ui.m_callHeroTenInfoLabel = L("Ten/price").gameObject;
		ui.m_discountLabel = L("Ten/discount");
		ui.m_getFiveStarHeroNeedNumLabel = L("UILabel/NotCanFiveStarStr/Num");
		ui.m_fiveStarHeroStrGo = m_root.transform.Find("UILabel/NotCanFiveStarStr").gameObject;
		ui.m_callGetFiveStarHeroGo = S("UILabel/CanFiveStar").gameObject;
		ui.m_curScoreLabel = L("Score");
		ui.m_curRankLabel = L("Rank");
		m_root.SetActive(true);
	}

	/// <summary>
	/// Builds one reward-row template with an icon, a from label, a to label and a reward label.
	/// The icon starts hidden, so a row that never shows an icon reads False in J.
	/// </summary>
	GameObject RewardRow(string name)
	{
		string p = "Templates/" + name;
		var item = Scene.Add<UILimitHeroRankItem>(m_root, p);
		item.m_rankIcon = S(p + "/icon");
		item.m_preRankLabel = L(p + "/from");
		item.m_lastRankLabel = L(p + "/to");
		item.m_lastLabel = L(p + "/reward");
		item.m_rankIcon.gameObject.SetActive(false);
		return item.gameObject;
	}

	/// <summary>
	/// Returns component T from each active direct child of the grid, in hierarchy order. Hidden
	/// rows are left out, so rows that have been cached but switched off do not count.
	/// </summary>
	static T[] Rows<T>(Component grid)
	{
		return grid.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<T>()).ToArray();
	}

	[Fact]
	public void TextsHeroRowsPricesTimesAndRankShowAsCalled()
	{
		Assert.Empty(m_ui.m_closeButton.onClick);
		Assert.Equal("T:LIMITTIMEHERO_06", m_root.transform.Find("UILabel/NotCanFiveStarStr/CenterLabel/Last").GetComponent<UILabel>().text);
		m_ui.Show();
		// The test expects "icon_7" from 7, a frame pressed sprite "uibox_quality04" from 4, the
		// name text, and three lit stars from 3.
		m_ui.UpdataHeroContainer("Zeus", 7, 4, 3);
		var head = m_ui.m_heroHeadContainer.GetComponent<UILimitHeroItemContainer>();
		Assert.Equal("icon_7|uibox_quality04|Zeus|True|False", J(head.m_heroIcon.spriteName, head.m_heroFrame.GetComponent<UIButton>().pressedSprite, head.m_heroNameLabel.text, head.m_heroStar.m_Stars[2], head.m_heroStar.m_Stars[3]));
		// A second rank-1 entry does not add a third row. The grid holds two rows, and the first
		// shows "600 gems". A 1..1 row uses template One with the "frist" icon. A 4..10 row uses
		// template Two, keeps its icon hidden and shows "4" and "10".
		m_ui.AddRankRewardItem(1, 1, 1, "500 gems");
		m_ui.AddRankRewardItem(4, 4, 10, "50 gems");
		m_ui.AddRankRewardItem(1, 1, 1, "600 gems");
		var rw = Rows<UILimitHeroRankItem>(m_ui.m_rankRewardGrid);
		Assert.Equal("One(Clone)|frist|600 gems|Two(Clone)|False|4-10", J(rw[0].name, rw[0].m_rankIcon.spriteName, rw[0].m_lastLabel.text, rw[1].name, rw[1].m_rankIcon, rw[1].m_preRankLabel.text + "-" + rw[1].m_lastRankLabel.text));
		// Rank 2 expects the "secend" icon with its rank label hidden. Rank 5 expects a hidden
		// icon and the label "5".
		m_ui.AddRankingItem(2, "Ann", 900);
		m_ui.AddRankingItem(5, "Bob", 300);
		var rk = Rows<UILimitHeroScoreRankItem>(m_ui.m_scroeRankGrid);
		Assert.Equal("secend|False|Ann|900|False|5", J(rk[0].m_rankIcon.spriteName, rk[0].m_scoreRankLabel, rk[0].m_nameLabel.text, rk[0].m_scoreLabel.text, rk[1].m_rankIcon, rk[1].m_scoreRankLabel.text));

		// 3725 s is 1 h 2 min 5 s. The active-time label interleaves those parts with their text
		// ids, "01:02:05" is the once-call countdown, and price 85 becomes the discount "8.5".
		m_ui.UpdateActiveEndTime(3725, false);
		m_ui.UpdateDimondTen(300, 85f, true);
		m_ui.UpdateDimondOnce(3725, 280f);
		m_ui.CallAgainGetFreeHeroNum(3);
		m_ui.UpdateScoreAndRanking(1200, 8);
		m_ui.ShowInfoPanel("Rules");
		Assert.Equal("T:LIMITTIMEHERO_CALLHEROTIME1T:STR_HOUR2T:STR_MIN5T:STR_SECEND|8.5T:LIMITTIMEHERO_DISCOUNT|01:02:05T:LIMITTIMEHERO_08|280|3|T:LIMITTIMEHERO_RANK8|Rules|True",
			J(m_ui.m_activeTime.text, m_ui.m_discountLabel.text, m_ui.m_callHeroOnceInfoLabel.text, m_ui.m_dimaondOnceLabel.text, m_ui.m_getFiveStarHeroNeedNumLabel.text, m_ui.m_curRankLabel.text, m_ui.m_infoText.text, m_ui.m_infoPanel.transform));
		// The true flag passed to UpdateDimondTen is expected to turn the ten-call label red.
		Assert.Equal(Color.red, m_ui.m_callHeroTenInfoLabel.GetComponent<UILabel>().color);
		m_ui.CloseInfoPanel();
		// With 59 seconds and the flag set, a different leading text id is used and only the
		// seconds part appears.
		m_ui.UpdateActiveEndTime(59, true);
		Assert.Equal("T:LIMITTIMEHERO_ACTIVEOVERTIME59T:STR_SECEND", m_ui.m_activeTime.text);
		// A negative time gives the "over" text. A once-call countdown of 0 shows the free-cost
		// text and hides the countdown label. A free-hero count of 0 swaps the "can get five-star"
		// sprite in for the "not yet" group. The info panel stays closed from CloseInfoPanel.
		m_ui.UpdateActiveEndTime(-1, true);
		m_ui.UpdateDimondOnce(0, 280f);
		m_ui.CallAgainGetFreeHeroNum(0);
		Assert.Equal("T:LIMITTIMEHERO_ACTIVEOVER|T:UITREASUREBOX_FREE_COST|False|True|False|False", J(m_ui.m_activeTime.text, m_ui.m_freeDiamondOnceLabel.text, m_ui.m_callHeroOnceInfoLabel, m_ui.m_callGetFiveStarHeroGo.transform, m_ui.m_fiveStarHeroStrGo.transform, m_ui.m_infoPanel.transform));
	}

	/// <summary>
	/// Checks that rows from an earlier Show are hidden on the next Show, and that a row added
	/// before Close does not return after the screen is reopened.
	/// </summary>
	[Fact]
	public void ShowHidesCachedRowsAndCloseForgetsThem()
	{
		m_ui.Show();
		m_ui.AddRankRewardItem(2, 2, 2, "300 gems");
		m_ui.AddRankingItem(1, "Ann", 900);
		// A second Show with no new data leaves both grids without any active row.
		m_ui.Show();
		Assert.Empty(Rows<UILimitHeroRankItem>(m_ui.m_rankRewardGrid));
		Assert.Empty(Rows<UILimitHeroScoreRankItem>(m_ui.m_scroeRankGrid));
		m_ui.AddRankRewardItem(2, 2, 2, "310 gems");
		m_ui.Close();
		Assert.False(m_root.activeSelf);
		Host.Frame();
		m_ui.Show();
		m_ui.AddRankRewardItem(2, 2, 2, "320 gems");
		// Only the row added after reopening is active. The "310 gems" row from before Close is
		// not.
		Assert.Equal(new[] { "320 gems" }, Rows<UILimitHeroRankItem>(m_ui.m_rankRewardGrid).Select(x => x.m_lastLabel.text));
	}
}
