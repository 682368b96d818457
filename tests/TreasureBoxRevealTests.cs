/*
 * Sets up a treasure-box result panel with one single-draw slot and three ten-draw slots, then
 * drives the item reveal over simulated time. Draw packs the items as groups of id, type, count
 * and quality, installs an init delegate that passes them to SetTenItemData, and calls Show; the
 * panel is expected to call that delegate itself. The init, model, tip and button callbacks all
 * append to m_calls, so each test asserts the exact order of events. SetCost decides which cost
 * icon and which retry label are shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TreasureBoxRevealTests : SceneTest
{
	UITreasureBoxResult m_result;
	List<string> m_calls = new List<string>();

	/// <summary>
	/// xUnit builds a new instance per test, so the scene and m_calls are rebuilt each time. The
	/// buttons, tip, cost and effect start hidden so the tests can watch the panel turn them on.
	/// </summary>
	public TreasureBoxRevealTests()
	{
		// The atlas lookup returns a fresh atlas named after the request.
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(Scene.Root(n), "");
		GameObject root = Scene.Root("Result");
		m_result = root.AddComponent<UITreasureBoxResult>();
		m_result.m_btnOK = Scene.Add<UIButton>(root, "OK");
		m_result.m_btnRetry = Scene.Add<UIButton>(root, "Retry");
		Scene.Add<UILabel>(root, "Retry/Label");
		m_result.m_labDiamoneOneTip = Scene.Add<UILabel>(root, "Tip");
		m_result.m_iconQiDaoCost = Scene.Child(root, "Cost/Pray");
		m_result.m_iconZuanShiCost = Scene.Child(root, "Cost/Diamond");
		m_result.m_textCost = Scene.Add<UILabel>(root, "Cost/Num");
		m_result.m_title = Scene.Add<UILabel>(root, "Title");
		// This single effect is expected to be cloned under an item when it is revealed, as the
		// Effect(Clone) check shows.
		m_result.m_qualityEffect = new[] { Scene.Child(root, "Effect") };
		foreach (string path in new[] { "OK", "Retry", "Tip", "Cost", "Effect" })
		{
			Scene.Child(root, path).SetActive(false);
		}
		m_result.m_TreasureBoxItem_Only = Item(root, "Only");
		m_result.m_TreasureBoxItems_Ten = new[] { Item(root, "Ten/0"), Item(root, "Ten/1"), Item(root, "Ten/2") };
		m_result.m_delegateShowModel = (id, haved) => m_calls.Add("model " + id + " " + haved);
	}

	/// <summary>
	/// Each slot starts hidden with its scale tween disabled, so any reveal comes from the panel.
	/// </summary>
	static UITreasureBoxItem Item(GameObject root, string path)
	{
		GameObject go = Scene.Child(root, path);
		go.SetActive(false);
		UITreasureBoxItem item = go.AddComponent<UITreasureBoxItem>();
		item.m_Quality = go.AddComponent<UISprite>();
		item.m_Icon = Scene.Add<UISprite>(go, "Icon");
		item.m_Num = Scene.Add<UILabel>(go, "Num");
		item.m_EventListener = go.AddComponent<UIEventListener>();
		item.m_Tween = go.AddComponent<TweenScale>();
		item.m_Tween.enabled = false;
		return item;
	}

	/// <summary>
	/// The argument count must be a multiple of four, or the indexing below runs past the end of
	/// the array.
	/// </summary>
	void Draw(params uint[] idTypeNumQuality)
	{
		List<UITreasureBoxItem.TreasureBoxItemData> datas = new List<UITreasureBoxItem.TreasureBoxItemData>();
		for (int i = 0; i < idTypeNumQuality.Length; i += 4)
		{
			// The fourth constructor argument is 9 for every item.
			datas.Add(new UITreasureBoxItem.TreasureBoxItemData(idTypeNumQuality[i], idTypeNumQuality[i + 1], idTypeNumQuality[i + 2], 9, idTypeNumQuality[i + 3]));
		}
		m_result.m_delegateInitData = () =>
		{
			m_calls.Add("init");
			m_result.SetTenItemData(datas, (id, type, open) => m_calls.Add("tips " + id + " " + type + " " + open));
		};
		m_result.Show((EventDelegate.Callback)(() => m_calls.Add("ok")), (EventDelegate.Callback)(() => m_calls.Add("retry")));
	}

	bool Shown(int i)
	{
		return m_result.m_TreasureBoxItems_Ten[i].gameObject.activeSelf;
	}

	[Fact]
	public void ItemsAreRevealedOneByOneAndAModelPausesTheChain()
	{
		// Item 102 has type 4 and is expected to open a model that holds back item 103.
		Draw(101, 2, 5, 3, 102, 4, 1, 2, 103, 2, 1, 1);
		m_result.SetCost("2520", UITreasureBoxComponent.EBoxType.Diamond_Ten, "Ten draws");
		// At 0.3 s only init has run and nothing is revealed yet.
		Host.Run(0.3f);
		Assert.Equal(new[] { "init" }, m_calls);
		Assert.False(Shown(0));

		// By 1.5 s items 0 and 1 are out. Item 2 waits while the model is open, and OK stays
		// hidden.
		Host.Run(1.2f);
		UITreasureBoxItem first = m_result.m_TreasureBoxItems_Ten[0];
		Assert.True(Shown(0) && Shown(1) && !Shown(2));
		Assert.True(first.transform.Find("Effect(Clone)").gameObject.activeSelf);
		// The two frames use different sprite families, in line with their different item types.
		Assert.Equal("uibox_itemquality03", first.m_Quality.spriteName);
		Assert.Equal("uibox_quality02", m_result.m_TreasureBoxItems_Ten[1].m_Quality.spriteName);
		Assert.False(m_result.m_btnOK.gameObject.activeSelf);

		// CloseModel lets the chain go on, so item 2 shows within the next second.
		m_result.CloseModel();
		Host.Run(1f);
		// Pressing a revealed item reports its id, its type and true to the tip callback.
		Scene.Press(first.gameObject, true);
		Scene.Click(m_result.m_btnRetry.gameObject);

		Assert.True(Shown(2));
		Assert.True(m_result.m_labDiamoneOneTip.gameObject.activeSelf);
		Assert.True(m_result.m_iconZuanShiCost.activeInHierarchy);
		Assert.False(m_result.m_iconQiDaoCost.activeSelf);
		// The cost and title strings are copied unchanged.
		Assert.Equal("2520Ten draws", m_result.m_textCost.text + m_result.m_title.text);
		Assert.Equal("T:AGAIN_TEN", m_result.m_btnRetry.GetComponentInChildren<UILabel>().text);
		Assert.Equal(new[] { "init", "model 102 False", "tips 101 2 True", "retry" }, m_calls);
	}

	[Fact]
	public void ASingleItemUsesItsOwnSlotAndShowsTheButtonsAfterItsReveal()
	{
		// A single item goes to m_TreasureBoxItem_Only rather than to the ten slots.
		Draw(101, 2, 1, 1);
		m_result.SetCost("10", UITreasureBoxComponent.EBoxType.Gold_One, "One draw");
		Host.Run(0.8f);
		Assert.True(m_result.m_TreasureBoxItem_Only.gameObject.activeSelf);
		Assert.False(m_result.m_btnOK.gameObject.activeSelf);

		// The buttons appear between 0.8 s and 1.2 s, after the single reveal.
		Host.Run(0.4f);
		Assert.True(m_result.m_btnOK.gameObject.activeSelf);
		// The gold type shows m_iconQiDaoCost and hides m_iconZuanShiCost, the reverse of the
		// diamond case above.
		Assert.True(m_result.m_iconQiDaoCost.activeSelf && !m_result.m_iconZuanShiCost.activeSelf);
		Assert.Equal("T:AGAIN_ONE", m_result.m_btnRetry.GetComponentInChildren<UILabel>().text);
	}

	[Theory]
	[InlineData(7u, false)]
	[InlineData(8u, true)]
	public void APartnerCardPausesOnlyForItsModelCounts(uint num, bool goesOn)
	{
		// Type 11 calls the model delegate with true for both counts. Only with count 8 does the
		// next item show without CloseModel.
		Draw(101, 11, num, 1, 102, 2, 1, 1);
		Host.Run(1.5f);

		Assert.Equal(goesOn, Shown(1));
		Assert.Equal(new[] { "init", "model 101 True" }, m_calls);
	}
}
