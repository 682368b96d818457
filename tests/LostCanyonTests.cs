// UILostCanyonComponent shows its events and boss card, counts down in Update, flips the card and shows tips.
using System.Collections.Generic;
using System.Linq;
using CustomData_ZX;
using UnityEngine;
using Xunit;

public class LostCanyonTests : SceneTest
{
	readonly List<string> m_log = new List<string>();
	readonly UILostCanyonComponent m_ui;

	/// <summary>
	/// Adds component T at a path under the canyon screen's root.
	/// </summary>
	T A<T>(string path) where T : Component
	{
		return Scene.Add<T>(m_ui.gameObject, path);
	}

	/// <summary>
	/// Atlas lookups are answered by creating a UIAtlas with the requested name under "Atlases".
	/// The root stays inactive until every field is set.
	/// </summary>
	public LostCanyonTests()
	{
		GameObject lib = Scene.Root("Atlases");
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		GameObject root = Scene.Root("LostCanyon");
		root.SetActive(false);
		var ui = m_ui = root.AddComponent<UILostCanyonComponent>();
		ui.m_btnClose = A<UIButton>("Close");
		// Three distinct textures, so Assert.Same can tell which face the card shows.
		ui.weikaiqi = new Texture2D(1, 1);
		ui.taitan = new Texture2D(1, 1);
		ui.gift = new Texture2D(1, 1);
		// m_eventContent is given five slots, while m_btns, m_titles and m_timers are indexed up
		// to 5 without being created here. Event 5 is the boss event: its whole TimerBg is hidden
		// instead of only the timer, and it has no content label.
		ui.m_eventContent = new UILabel[5];
		for (int i = 0; i < 6; i++)
		{
			string e = "Events/" + i;
			ui.m_btns[i] = A<UIButton>(e);
			ui.m_titles[i] = A<UILabel>(e + "/title");
			ui.m_timers[i] = A<UILabel>(e + "/TimerBg/timer");
			(i < 5 ? ui.m_timers[i].transform : ui.m_timers[i].transform.parent).gameObject.SetActive(false);
			if (i < 5)
			{
				ui.m_eventContent[i] = A<UILabel>(e + "/content");
				ui.m_eventContent[i].gameObject.SetActive(false);
			}
		}
		ui.m_three = A<UITexture>("Events/5/card").gameObject;
		ui.m_title = A<UILabel>("Title");
		ui.m_bossName = A<UILabel>("Events/5/boss");
		ui.m_bossBg = A<UISprite>("Events/5/bossBg");
		ui.m_inviteStr = A<UILabel>("Events/5/Invite/Label");
		ui.m_invite = A<UIButton>("Events/5/Invite");
		ui.m_tween = A<TweenScale>("TipsFrame");
		ui.m_tween.duration = 0.2f;
		ui.m_tips = A<UIEventListener>("TipsFrame/Tips");
		ui.m_tipstitle = A<UILabel>("TipsFrame/Tips/title");
		ui.m_tipsContent = A<UILabel>("TipsFrame/Tips/content");
		ui.m_tipsContentEX = A<UILabel>("TipsFrame/Tips/contentEx");
		ui.m_tipsitems = new UIIconComponent[3];
		for (int i = 0; i < 3; i++)
		{
			A<UISprite>("TipsFrame/Tips/Item" + i + "/icon");
			A<UISprite>("TipsFrame/Tips/Item" + i);
			ui.m_tipsitems[i] = A<UIIconComponent>("TipsFrame/Tips/Item" + i);
		}
		foreach (Component c in new Component[] { ui.m_bossBg, ui.m_invite, ui.m_tips })
		{
			c.gameObject.SetActive(false);
		}
		root.SetActive(true);
	}

	/// <summary>
	/// Titles are "s0" to "s14", and each callback appends to m_log. The state list gives 1 or 0
	/// per event and the boss value in slot 5. The times are seconds per event, and oldState is
	/// compared against the boss value.
	/// </summary>
	void Show(byte boss, int oldState, params float[] times)
	{
		m_ui.Show((EventDelegate.Callback)(() => m_log.Add("close")),
			Enumerable.Range(0, 15).Select(i => "s" + i).ToList(),
			(EventDelegate.Callback)(() => m_log.Add("event")),
			(UIEventListener.VoidDelegate)(go => m_log.Add("tips")),
			new List<byte> { 1, 0, 1, 0, 0, boss },
			times.ToList(), null,
			(EventDelegate.Callback)(() => m_log.Add("invite")),
			Color.red, (byte)1,
			new List<IconData> { new IconData(1, 501, 2, EIconType.ITEM, 3), new IconData(2, 502, 4, EIconType.ITEM, 1) },
			new List<IconData> { new IconData(3, 9, 5, EIconType.MONSTER) },
			"Titan", oldState, new List<int> { 0, 0, 2 });
	}

	static string J(params object[] values)
	{
		return string.Join("|", values.Select(v => v is Component ? ((Component)v).gameObject.activeSelf : v));
	}

	Texture Card
	{
		get { return m_ui.m_three.GetComponent<UITexture>().mainTexture; }
	}

	[Fact]
	public void SameStateShowsTheBossAtOnceCountsDownAndFlipsClosedAtExpiry()
	{
		// With boss 1 and old state 1, the boss part is expected at once: background, invite and
		// TimerBg are shown, the card shows taitan, and the timer sits at (25, 35).
		Show(1, 1, 100, 50, 30, 0, 0, 5, 60);
		UILostCanyonComponent ui = m_ui;
		Assert.Equal("s0|s2|s5|s7|s12|Titan", J(ui.m_titles[0].text, ui.m_titles[2].text, ui.m_titles[5].text, ui.m_title.text, ui.m_inviteStr.text, ui.m_bossName.text));
		Assert.Equal("True|False|False|True|True|True|True", J(ui.m_eventContent[0], ui.m_eventContent[1], ui.m_timers[0], ui.m_timers[1], ui.m_bossBg, ui.m_invite, ui.m_timers[5].transform.parent));
		Assert.Equal(Color.red, ui.m_bossBg.color);
		Assert.Same(ui.taitan, Card);
		Assert.Equal(new Vector3(25, 35, 0), ui.m_timers[5].transform.localPosition);
		Scene.Click(ui.m_btnClose.gameObject);
		Scene.Click(ui.m_btns[3].gameObject);
		Scene.Click(ui.m_invite.gameObject);
		Assert.Equal(new[] { "close", "event", "invite" }, m_log);

		// After 1 s the first event's 100 s reads 99 s, "00:01:39", and the boss's 5 s reads
		// "00:00:04".
		Host.Run(1f, 0.25f);
		Assert.Equal("00:01:39|00:00:04", J(ui.m_timers[0].text, ui.m_timers[5].text));
		// Once the boss's 5 s run out, the boss title becomes "s14" and the background, invite and
		// TimerBg hide. The card still shows taitan, turns to weikaiqi within 3 more seconds, and
		// old_state drops to 0.
		Host.Run(4f, 0.25f);
		Assert.Equal("s14|False|False|False", J(ui.m_titles[5].text, ui.m_bossBg, ui.m_invite, ui.m_timers[5].transform.parent));
		Assert.Same(ui.taitan, Card);
		Host.Run(3f, 0.05f);
		Assert.Same(ui.weikaiqi, Card);
		Assert.Equal(0, ui.old_state);
	}

	[Fact]
	public void ChangedStateFlipsTheCardAfterASecond()
	{
		// With boss 2 against old state 0, the card has no texture for the first second. It is
		// past 40° in y by 1.9 s, when old_state is already 2, and shows gift by 3.9 s. The boss
		// timer now counts the last time, 60: 60 − 3.9 = 56.1, shown as "00:00:56" at (25, 0).
		Show(2, 0, 100, 50, 30, 0, 0, 5, 60);
		Assert.Equal("s6|False", J(m_ui.m_titles[5].text, m_ui.m_bossBg));
		Host.Run(0.9f, 0.05f);
		Assert.Null(Card);
		Host.Run(1f, 0.05f);
		Assert.Equal(2, m_ui.old_state);
		Assert.True(m_ui.m_three.transform.eulerAngles.y > 40f);
		Assert.Null(Card);
		Host.Run(2f, 0.05f);
		Assert.Same(m_ui.gift, Card);
		Assert.Equal("False|True|00:00:56", J(m_ui.m_invite, m_ui.m_timers[5].transform.parent, m_ui.m_timers[5].text));
		Assert.Equal(new Vector3(25, 0, 0), m_ui.m_timers[5].transform.localPosition);
	}

	[Fact]
	public void TipsShowRewardsOrExtraTextAfterTheTweenAndCloseCallsBack()
	{
		Show(0, 0, 100, 50, 30, 0, 0, 5, 60);
		UILostCanyonComponent ui = m_ui;
		// The tips stay hidden until the 0.2 s TweenScale finishes. Two rewards fill items 0 and 1
		// and leave item 2 hidden.
		ui.ShowTips(true, 1);
		Host.Run(0.1f);
		Assert.False(ui.m_tips.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.Equal("True|True|True|False|False|501|s9|s0", J(ui.m_tips, ui.m_tipsitems[0], ui.m_tipsitems[1], ui.m_tipsitems[2], ui.m_tipsContentEX, ui.m_tipsitems[0].m_icon.spriteName, ui.m_tipsContent.text, ui.m_tipstitle.text));
		Scene.Click(ui.m_tips.gameObject);
		// Index 3 is expected to show the extra content text "s11" and hide the title and all
		// reward items.
		ui.ShowTips(true, 3);
		Host.Run(0.3f);
		Assert.Equal("True|False|False|s11", J(ui.m_tipsContentEX, ui.m_tipstitle, ui.m_tipsitems[0], ui.m_tipsContentEX.text));
		ui.ShowTips(false);
		Host.Run(0.3f);
		Assert.False(ui.m_tips.gameObject.activeSelf);
		// Close deactivates the screen and calls back with false. The log holds "tips" from the
		// tips click that came before it.
		ui.Close((UIMaster.CloseCallback)(b => m_log.Add("closed " + b)));
		Assert.False(ui.gameObject.activeSelf);
		Assert.Equal(new[] { "tips", "closed False" }, m_log);
	}
}
