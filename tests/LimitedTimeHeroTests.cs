// Job 26: UILimitTimeHeroComponent with UILimitHeroItemContainer, UILimitHeroRankItem and UILimitHeroScoreRankItem.
using System.Linq;
using UnityEngine;
using Xunit;

public class LimitedTimeHeroTests : SceneTest
{
	readonly GameObject m_root;
	readonly UILimitTimeHeroComponent m_ui;

	UILabel L(string path)
	{
		return Scene.Add<UILabel>(m_root, path);
	}

	UISprite S(string path)
	{
		return Scene.Add<UISprite>(m_root, path);
	}

	public LimitedTimeHeroTests()
	{
		m_root = Scene.Root("LimitTimeHero");
		m_root.SetActive(false);
		var ui = m_ui = m_root.AddComponent<UILimitTimeHeroComponent>();
		foreach (string path in new[] { "UILabel/Info", "UIButtonAtlas/CallOnce/buyvalue", "UIButtonAtlas/CallTen/buyvalue", "UILabel/NotCanFiveStarStr/CenterLabel", "UILabel/NotCanFiveStarStr/CenterLabel/Last", "UILabel/NotCanFiveStarStr/Pre" })
		{
			L(path);
		}
		ui.m_callHeroOnce = Scene.Add<UIButton>(m_root, "UIButtonAtlas/CallOnce");
		ui.m_callHeroTen = Scene.Add<UIButton>(m_root, "UIButtonAtlas/CallTen");
		ui.m_goToShop = ui.m_wenHao = ui.m_closeButton = Scene.Add<UIButton>(m_root, "Close");
		ui.m_closeButton.onClick.Add(new EventDelegate(() => { }));
		Scene.Add<UIButton>(m_root, "Info/BLACK - BG");
		ui.m_infoPanel = Scene.Child(m_root, "Info");
		ui.m_infoText = L("Info/Text");
		ui.m_heroHeadContainer = Scene.Add<UIButton>(m_root, "Hero").gameObject;
		var head = ui.m_heroHeadContainer.AddComponent<UILimitHeroItemContainer>();
		head.m_heroIcon = S("Hero/icon");
		head.m_heroNameLabel = L("Hero/name");
		head.m_heroFrame = S("Hero/frame");
		head.m_heroFrame.gameObject.AddComponent<UIButton>();
		head.m_heroStar = Scene.Add<UIStarLv>(m_root, "Hero/stars");
		head.m_heroStar.m_Stars = Enumerable.Range(0, 5).Select(i => S("Hero/stars/" + i)).ToArray();
		ui.m_rankRewardGrid = Scene.Add<UITable>(m_root, "Rewards");
		ui.m_rankRewardItemOne = RewardRow("One");
		ui.m_rankRewardItemTwo = RewardRow("Two");
		ui.m_scroeRankGrid = Scene.Add<LoopScrollView_ZX>(m_root, "Ranking");
		var r = Scene.Add<UILimitHeroScoreRankItem>(m_root, "Templates/Rank");
		ui.m_scroeRankItem = r.gameObject;
		r.m_rankIcon = S("Templates/Rank/icon");
		r.m_nameLabel = L("Templates/Rank/name");
		r.m_scoreLabel = L("Templates/Rank/score");
		r.m_scoreRankLabel = L("Templates/Rank/rank");
		Scene.Child(m_root, "Templates").SetActive(false);
		ui.m_activeTime = L("Time");
		ui.m_callHeroOnceInfoLabel = L("Once/cd");
		ui.m_freeDiamondOnceLabel = L("Once/free");
		ui.m_dimaondOnceLabel = L("Once/price");
		ui.m_freeDiamondOnceIcon = Scene.Child(m_root, "Once/diamond");
		ui.m_callHeroTenInfoLabel = L("Ten/price").gameObject;
		ui.m_discountLabel = L("Ten/discount");
		ui.m_getFiveStarHeroNeedNumLabel = L("UILabel/NotCanFiveStarStr/Num");
		ui.m_fiveStarHeroStrGo = Scene.Child(m_root, "UILabel/NotCanFiveStarStr");
		ui.m_callGetFiveStarHeroGo = Scene.Child(m_root, "UILabel/CanFiveStar");
		ui.m_curScoreLabel = L("Score");
		ui.m_curRankLabel = L("Rank");
		m_root.SetActive(true);
	}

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

	static T[] Rows<T>(Component grid)
	{
		return grid.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<T>()).ToArray();
	}

	static bool[] Shown(params Component[] parts)
	{
		return parts.Select(c => c.gameObject.activeSelf).ToArray();
	}

	[Fact]
	public void TextsHeroRowsPricesTimesAndRankShowAsCalled()
	{
		Assert.Empty(m_ui.m_closeButton.onClick);
		Assert.Equal("T:LIMITTIMEHERO_06", m_root.transform.Find("UILabel/NotCanFiveStarStr/CenterLabel/Last").GetComponent<UILabel>().text);
		m_ui.Show();
		m_ui.UpdataHeroContainer("Zeus", 7, 4, 3);
		var head = m_ui.m_heroHeadContainer.GetComponent<UILimitHeroItemContainer>();
		Assert.Equal(new[] { "icon_7", "uibox_quality04", "uibox_quality04", "Zeus" }, new[] { head.m_heroIcon.spriteName, head.m_heroFrame.spriteName, head.m_heroFrame.GetComponent<UIButton>().pressedSprite, head.m_heroNameLabel.text });
		Assert.Equal(3, head.m_heroStar.m_Stars.Count(s => s.gameObject.activeSelf));

		m_ui.AddRankRewardItem(1, 1, 1, "500 gems");
		m_ui.AddRankRewardItem(4, 4, 10, "50 gems");
		m_ui.AddRankRewardItem(1, 1, 1, "600 gems");
		var rw = Rows<UILimitHeroRankItem>(m_ui.m_rankRewardGrid);
		Assert.Equal(new[] { "One(Clone)", "Two(Clone)" }, rw.Select(x => x.name));
		Assert.Equal(new[] { "frist", "600 gems", "4", "10", "50 gems" }, new[] { rw[0].m_rankIcon.spriteName, rw[0].m_lastLabel.text, rw[1].m_preRankLabel.text, rw[1].m_lastRankLabel.text, rw[1].m_lastLabel.text });
		Assert.Equal(new[] { true, false }, Shown(rw[0].m_rankIcon, rw[1].m_rankIcon));
		m_ui.AddRankingItem(2, "Ann", 900);
		m_ui.AddRankingItem(5, "Bob", 300);
		var rk = Rows<UILimitHeroScoreRankItem>(m_ui.m_scroeRankGrid);
		Assert.Equal(new[] { "secend", "Ann", "900", "5" }, new[] { rk[0].m_rankIcon.spriteName, rk[0].m_nameLabel.text, rk[0].m_scoreLabel.text, rk[1].m_scoreRankLabel.text });
		Assert.Equal(new[] { true, false, false, true }, Shown(rk[0].m_rankIcon, rk[0].m_scoreRankLabel, rk[1].m_rankIcon, rk[1].m_scoreRankLabel));

		m_ui.UpdateActiveEndTime(3725, false);
		m_ui.UpdateDimondTen(300, 85f, true);
		m_ui.UpdateDimondOnce(3725, 280f);
		m_ui.CallAgainGetFreeHeroNum(3);
		m_ui.UpdateScoreAndRanking(1200, 8);
		m_ui.ShowInfoPanel("Rules");
		UILabel ten = m_ui.m_callHeroTenInfoLabel.GetComponent<UILabel>();
		Assert.Equal(new[] { "T:LIMITTIMEHERO_CALLHEROTIME1T:STR_HOUR2T:STR_MIN5T:STR_SECEND", "8.5T:LIMITTIMEHERO_DISCOUNT", "300", "01:02:05T:LIMITTIMEHERO_08", "280", "3", "T:LIMITTIMEHERO_SCORE1200", "T:LIMITTIMEHERO_RANK8", "Rules" },
			new[] { m_ui.m_activeTime, m_ui.m_discountLabel, ten, m_ui.m_callHeroOnceInfoLabel, m_ui.m_dimaondOnceLabel, m_ui.m_getFiveStarHeroNeedNumLabel, m_ui.m_curScoreLabel, m_ui.m_curRankLabel, m_ui.m_infoText }.Select(l => l.text));
		Assert.Equal(new[] { Color.red, Color.green }, new[] { ten.color, m_ui.m_dimaondOnceLabel.color });
		Assert.Equal(new[] { false, true, false, true }, Shown(m_ui.m_freeDiamondOnceLabel, m_ui.m_freeDiamondOnceIcon.transform, m_ui.m_callGetFiveStarHeroGo.transform, m_ui.m_infoPanel.transform));
		m_ui.CloseInfoPanel();
		m_ui.UpdateActiveEndTime(0, false);
		Assert.Equal("T:LIMITTIMEHERO_CALLHEROTIME1T:STR_HOUR2T:STR_MIN5T:STR_SECEND", m_ui.m_activeTime.text);
		m_ui.UpdateActiveEndTime(59, true);
		Assert.Equal("T:LIMITTIMEHERO_ACTIVEOVERTIME59T:STR_SECEND", m_ui.m_activeTime.text);
		m_ui.UpdateActiveEndTime(-1, true);
		m_ui.UpdateDimondOnce(0, 280f);
		m_ui.CallAgainGetFreeHeroNum(0);
		Assert.Equal(new[] { "T:LIMITTIMEHERO_ACTIVEOVER", "T:UITREASUREBOX_FREE_COST" }, new[] { m_ui.m_activeTime.text, m_ui.m_freeDiamondOnceLabel.text });
		Assert.Equal(new[] { true, false, false, true, false, false }, Shown(m_ui.m_freeDiamondOnceLabel, m_ui.m_callHeroOnceInfoLabel, m_ui.m_freeDiamondOnceIcon.transform, m_ui.m_callGetFiveStarHeroGo.transform, m_ui.m_fiveStarHeroStrGo.transform, m_ui.m_infoPanel.transform));
	}

	[Fact]
	public void ShowHidesCachedRowsAndCloseForgetsThem()
	{
		m_ui.Show();
		m_ui.AddRankRewardItem(2, 2, 2, "300 gems");
		m_ui.AddRankingItem(1, "Ann", 900);
		m_ui.Show();
		Assert.Empty(Rows<UILimitHeroRankItem>(m_ui.m_rankRewardGrid));
		Assert.Empty(Rows<UILimitHeroScoreRankItem>(m_ui.m_scroeRankGrid));
		m_ui.AddRankRewardItem(2, 2, 2, "310 gems");
		m_ui.Close();
		Assert.False(m_root.activeSelf);
		m_ui.Show();
		m_ui.AddRankRewardItem(2, 2, 2, "320 gems");
		Assert.Equal(new[] { "310 gems", "320 gems" }, Rows<UILimitHeroRankItem>(m_ui.m_rankRewardGrid).Select(x => x.m_lastLabel.text));
	}
}
