/*
 * Builds a battle-result screen by hand and drives it as a player would, checking what it shows
 * and which callbacks it fires. The constructor wires a UIBattleResultComponent and one hero entry
 * onto fresh GameObjects, most of them starting inactive so a test can see what Show turns on.
 * Args packs Show's positional argument array. Its callbacks and the tips delegate append labelled
 * strings to m_calls, so a test can assert both their order and their count. Clicks, presses and
 * elapsed time come from the Scene and Host helpers, and xUnit builds a fresh screen for each
 * test.
 */
using System.Collections.Generic;
using CustomData_ZX;
using UnityEngine;
using Xunit;

public class BattleResultTests : SceneTest
{
	UIBattleResultComponent m_screen;
	List<string> m_calls = new List<string>();

	public BattleResultTests()
	{
		// Any atlas looked up by name is answered with a new UIAtlas on a root of that name.
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(Scene.Root(n), "");
		GameObject root = Scene.Root();
		UIBattleResultComponent s = m_screen = root.AddComponent<UIBattleResultComponent>();
		s.m_mask = Scene.Add<UIEventTrigger>(root, "Mask");
		Scene.Add<BoxCollider>(root, "Mask");
		s.m_itemgrid = Scene.Add<UIGrid>(root, "Rewards");
		s.m_normalitem = Group(root, "Rewards/Normal", out s.m_normalStr, out s.m_normalitems);
		s.m_skillitem = Group(root, "Rewards/Skill", out s.m_skillStr, out s.m_skillitems);
		s.m_stars = Scene.Child(root, "Stars");
		// The money labels, their icons and the three coloured stars all start hidden, so the
		// asserts show which of them Show turns on.
		s.m_coloredStars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			s.number.Add(Scene.Add<UILabel>(root, "Money/" + i));
			s.icon.Add(Scene.Add<UISprite>(root, "Money/" + i + "/Icon"));
			s.number[i].gameObject.SetActive(false);
			(s.m_coloredStars[i] = Scene.Child(root, "Stars/" + i)).SetActive(false);
		}
		s.m_stars.SetActive(false);
		s.m_winText = Scene.Add<UISprite>(root, "Win");
		s.m_btn_next = Scene.Add<UIButton>(root, "Next");
		s.m_btn_again = Scene.Add<UIButton>(root, "Again");
		s.m_btn_share = Scene.Add<UIButton>(root, "Share");
		s.m_btn_quit = Scene.Add<UIButton>(root, "Quit");
		s.m_tween = Scene.Add<TweenScale>(root, "Quit");
		s.m_tween.enabled = false;
		GameObject hero = Scene.Child(root, "Hero");
		hero.SetActive(false);
		// The single hero entry starts inactive, with its level-up badge hidden, and its fields
		// point at children under Hero.
		UIBattleResultItemComponent h = hero.AddComponent<UIBattleResultItemComponent>();
		Scene.Add<UISprite>(hero, "Head/icon");
		h.m_icon = Scene.Add<UIIconComponent>(Scene.Add<UISprite>(hero, "Head").gameObject, "");
		h._lv = Scene.Add<UILabel>(hero, "Lv");
		h.m_expLabel = Scene.Add<UILabel>(hero, "Exp");
		h.m_expBar = Scene.Add<UISlider>(hero, "Bar");
		h.m_expBarStr = Scene.Add<UILabel>(hero, "Bar/Text");
		h.m_levelup = Scene.Add<UISprite>(hero, "LevelUp");
		h.m_levelup.gameObject.SetActive(false);
		s.m_icons = new[] { h };
		// A tip is recorded as the item id followed by the press state.
		s.m_delegateShowTips = (id, b) => m_calls.Add("tips " + id + " " + b);
	}

	/// <summary>
	/// Each reward group gets a disabled TweenPosition aimed at (300, 50, 0), a title and six
	/// slots. Each slot holds its quality sprite and event listener on its own object, with its
	/// icon beneath it. The last test shows that the tween's x is used, while the grid row replaces
	/// its y.
	/// </summary>
	static GameObject Group(GameObject root, string path, out UILabel title, out UITreasureBoxItem[] items)
	{
		GameObject group = Scene.Child(root, path);
		TweenPosition tween = group.AddComponent<TweenPosition>();
		tween.to = new Vector3(300f, 50f, 0f);
		tween.enabled = false;
		title = Scene.Add<UILabel>(group, "Title");
		items = new UITreasureBoxItem[6];
		for (int i = 0; i < 6; i++)
		{
			items[i] = Scene.Add<UITreasureBoxItem>(group, "" + i);
			items[i].m_Quality = Scene.Add<UISprite>(group, "" + i);
			items[i].m_Icon = Scene.Add<UISprite>(group, i + "/Icon");
			items[i].m_EventListener = Scene.Add<UIEventListener>(group, "" + i);
		}
		return group;
	}

	static List<UITreasureBoxItem.TreasureBoxItemData> Items(params uint[] ids)
	{
		// Each id fills both the first and the fourth argument of an entry, so Items(101, 102)
		// gives two entries, for ids 101 and 102.
		return new List<uint>(ids).ConvertAll(id => new UITreasureBoxItem.TreasureBoxItemData(id, 2, 1, id, 1));
	}

	/// <summary>
	/// Show takes 21 values by position. Index 0 holds the buttons (quit, next, again, share), 1
	/// and 10 the normal and skill rewards, 4 the star count, 5 one hero and 6 its target (4, 100,
	/// 300). Indexes 9, 11 and 12 hold the quit-tween, star and fly callbacks. As the asserts show,
	/// 2 (50), 14 (7) and 17 fill the three money labels, and 3 (200) is the hero's exp gain.
	/// </summary>
	object[] Args(List<UITreasureBoxItem.TreasureBoxItemData> normal, List<UITreasureBoxItem.TreasureBoxItemData> skill, uint stars)
	{
		List<EventDelegate.Callback> buttons = new List<EventDelegate.Callback> { () => m_calls.Add("quit"), () => m_calls.Add("next"), () => m_calls.Add("again"), () => m_calls.Add("share") };
		List<FormationItemData> heroes = new List<FormationItemData> { new FormationItemData(System.Guid.NewGuid(), "", 0, 3, new IconData(1, 30, 2, EIconType.MONSTER), 1, 0, 0, 100) };
		List<UIBattleResultComponent.CTarData> targets = new List<UIBattleResultComponent.CTarData> { new UIBattleResultComponent.CTarData(4, 100, 300) };
		return new object[] { buttons, normal, 50, 200u, stars, heroes, targets, (byte)0, (byte)1, (EventDelegate.Callback)(() => m_calls.Add("quit tween")), skill,
			(EventDelegate.Callback)(() => m_calls.Add("star")), (EventDelegate.Callback)(() => m_calls.Add("fly")), 0u, 7u, 0u, 0u, 0u, 0u, 0u, 0u };
	}

	[Fact]
	public void ShowFillsRewardsStarsAndButtonsAndTheMaskWaitsThreeSeconds()
	{
		m_screen.Show(Args(Items(101, 102), Items(201), 2));
		// This click, straight after Show, records nothing. Only the click after 3.1 seconds
		// yields "quit tween" and then "quit".
		Scene.Click(m_screen.m_mask.gameObject);
		// A press on normal slot 1 reports id 102 with true, and a release on skill slot 0 reports
		// 201 with false.
		Scene.Press(m_screen.m_normalitems[1].gameObject, true);
		Scene.Press(m_screen.m_skillitems[0].gameObject, false);
		Scene.Click(m_screen.m_btn_share.gameObject);
		m_screen.PlayStarSound();
		m_screen.PlayWinflySound();
		Host.Run(3.1f);
		Scene.Click(m_screen.m_mask.gameObject);

		Assert.Equal(new[] { "tips 102 True", "tips 201 False", "share", "star", "fly", "quit tween", "quit" }, m_calls);
		Assert.True(m_screen.m_flag);
		// Two normal rewards and one skill reward leave normal slot 2 and skill slot 1 hidden.
		Assert.False(m_screen.m_normalitems[2].gameObject.activeSelf);
		Assert.False(m_screen.m_skillitems[1].gameObject.activeSelf);
		Assert.Equal("+50", m_screen.number[0].text);
		Assert.Equal("+7", m_screen.number[1].text);
		// Index 17 is 0 in Args, so the third money label stays hidden.
		Assert.False(m_screen.number[2].gameObject.activeSelf);
		// Two stars show coloured stars 0 and 1 only.
		Assert.True(m_screen.m_stars.activeSelf && m_screen.m_coloredStars[1].activeSelf);
		Assert.False(m_screen.m_coloredStars[2].activeSelf);
		Assert.False(m_screen.m_winText.gameObject.activeSelf);
		Assert.False(m_screen.m_btn_next.gameObject.activeSelf || m_screen.m_btn_again.gameObject.activeSelf);
	}

	[Fact]
	public void TheHeroBarFillsLevelsUpAndFillsOnOverTime()
	{
		object[] args = Args(Items(), Items(101), 0);
		// Setting index 17 to 3 shows the third money label as "+3" with the ui_zhanling sprite.
		args[17] = 3u;
		m_screen.Show(args);
		UIBattleResultItemComponent hero = m_screen.m_icons[0];
		Assert.Equal("+200", hero.m_expLabel.text);
		Assert.Equal("+3 ui_zhanling", m_screen.number[2].text + " " + m_screen.icon[2].spriteName);
		// An empty normal list hides the whole normal group.
		Assert.False(m_screen.m_normalitem.activeSelf);

		// After 3 seconds the bar is only partly filled and the level is still 3. After 4 more
		// seconds it has reached level 4, shows the badge and the text 100/300 from the target
		// entry, and has no ExpBarUpdate invoke pending.
		Host.Run(3f);
		Assert.True(hero.m_expBar.value > 0.3f && hero.m_expBar.value < 0.7f);
		Assert.Equal("lv.3", hero._lv.text);

		Host.Run(4f);
		Assert.Equal("lv.4", hero._lv.text);
		Assert.True(hero.m_levelup.gameObject.activeSelf);
		Assert.Equal("100/300", hero.m_expBarStr.text);
		Assert.False(hero.IsInvoking("ExpBarUpdate"));
	}

	[Fact]
	public void BossDataAtZeroHidesTheFill()
	{
		m_screen.m_Boss = Scene.Child(m_screen.gameObject, "Boss");
		Scene.Add<UISprite>(m_screen.m_Boss, "icon");
		Scene.Add<UISlider>(m_screen.m_Boss, "Slider");
		Scene.Child(m_screen.m_Boss, "Slider/progress");
		// Boss 9 gives the sprite icon_9, and a fill of 0 hides Slider/progress.
		m_screen.SetBossData(9, 0f);

		// The icon child holds the only UISprite under Boss, so this lookup finds it.
		Assert.Equal("icon_9", m_screen.m_Boss.GetComponentInChildren<UISprite>().spriteName);
		Assert.False(m_screen.m_Boss.transform.Find("Slider/progress").gameObject.activeSelf);
	}

	[Fact]
	public void ItemTweensMoveSidewaysFromTheGridAndPlayAllTweenSpeedsThemUp()
	{
		// A vertical grid with 100-unit cells puts the skill group one row down, at y -100, while
		// the normal group ends at 0. Both end at the tween's x of 300.
		m_screen.m_itemgrid.arrangement = UIGrid.Arrangement.Vertical;
		m_screen.m_itemgrid.cellHeight = 100f;
		m_screen.PlayAllTween();
		m_screen.PlayItemTween();
		// The test name says PlayAllTween speeds the tweens up, which is why 0.36 seconds is
		// enough for them to finish.
		Host.Run(0.36f);

		Assert.Equal(new Vector3(300f, 0f, 0f), m_screen.m_normalitem.transform.localPosition);
		Assert.Equal(new Vector3(300f, -100f, 0f), m_screen.m_skillitem.transform.localPosition);
	}
}
