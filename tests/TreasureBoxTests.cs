/*
 * Wires a treasure-box purchase panel with four buy buttons, cost and cooldown labels and a close
 * button. It checks that Show sends each click to its own callback and that each setter writes
 * only to the label of the given box type. Clicks, the close listener and the Close callback all
 * append to m_calls, so one list checks them and their order.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TreasureBoxTests : SceneTest
{
	UITreasureBoxComponent m_box;
	List<string> m_calls = new List<string>();

	public TreasureBoxTests()
	{
		GameObject root = Scene.Root();
		UITreasureBoxComponent b = m_box = root.AddComponent<UITreasureBoxComponent>();
		b.m_BuyGold_One = Scene.Add<UIButton>(root, "GoldOne");
		b.m_BuyGold_Ten = Scene.Add<UIButton>(root, "GoldTen");
		b.m_BuyDiamond_One = Scene.Add<UIButton>(root, "DiamondOne");
		b.m_BuyDiamond_Ten = Scene.Add<UIButton>(root, "DiamondTen");
		b.m_textGoldOne_Cost = Scene.Add<UILabel>(root, "GoldOne/Cost");
		b.m_textGoldTen_Cost = Scene.Add<UILabel>(root, "GoldTen/Cost");
		b.m_textDiamondOne_Cost = Scene.Add<UILabel>(root, "DiamondOne/Cost");
		b.m_textDiamondTen_Cost = Scene.Add<UILabel>(root, "DiamondTen/Cost");
		b.m_textFreeCD_Gold = Scene.Add<UILabel>(root, "GoldOne/CD");
		b.m_textFreeCD_Diamond = Scene.Add<UILabel>(root, "DiamondOne/CD");
		b.m_btnClose = Scene.Add<UIEventListener>(root, "Close").gameObject;
		b.m_textBtnGoldOne = Scene.Add<UILabel>(root, "GoldOne/Label");
		b.m_textBtnDiamondOne = Scene.Add<UILabel>(root, "DiamondOne/Label");
	}

	/// <summary>
	/// Returns a callback that records the given name.
	/// </summary>
	EventDelegate.Callback Call(string name)
	{
		return () => m_calls.Add(name);
	}

	[Fact]
	public void ShowWiresTheFourBuysAndCloseAndCostsAndCooldownsGoToTheirBox()
	{
		m_box.Show(Call("gold1"), Call("gold10"), Call("diamond1"), Call("diamond10"), (UIEventListener.VoidDelegate)(go => m_calls.Add("close " + go.name)));
		foreach (UIButton b in new[] { m_box.m_BuyGold_One, m_box.m_BuyGold_Ten, m_box.m_BuyDiamond_One, m_box.m_BuyDiamond_Ten })
		{
			Scene.Click(b.gameObject);
		}
		Scene.Click(m_box.m_btnClose);
		for (int type = 1; type <= 4; type++)
		{
			// Casts 1 to 4 onto EBoxType. The asserted order shows these are Gold_One, Gold_Ten,
			// Diamond_One and Diamond_Ten.
			m_box.SetCost("c" + type, (UITreasureBoxComponent.EBoxType)type);
		}
		m_box.SetFreeCD("5s", UITreasureBoxComponent.EBoxType.Diamond_One);
		// Gold_Ten has no cooldown label, so this call is expected to change nothing and the gold
		// cooldown stays empty.
		m_box.SetFreeCD("9s", UITreasureBoxComponent.EBoxType.Gold_Ten);
		m_box.SetButtonState("Free", UITreasureBoxComponent.EBoxType.Gold_One);
		m_box.SetButtonState("Buy once", UITreasureBoxComponent.EBoxType.Diamond_One);
		// Close is expected to pass false to the callback and to deactivate the panel.
		m_box.Close((UIMaster.CloseCallback)(b => m_calls.Add("closed " + b)));

		Assert.Equal(new[] { "gold1", "gold10", "diamond1", "diamond10", "close Close", "closed False" }, m_calls);
		Assert.Equal(new[] { "c1", "c2", "c3", "c4" }, new[] { m_box.m_textGoldOne_Cost.text, m_box.m_textGoldTen_Cost.text, m_box.m_textDiamondOne_Cost.text, m_box.m_textDiamondTen_Cost.text });
		Assert.Equal("|5s", m_box.m_textFreeCD_Gold.text + "|" + m_box.m_textFreeCD_Diamond.text);
		Assert.Equal("Free|Buy once", m_box.m_textBtnGoldOne.text + "|" + m_box.m_textBtnDiamondOne.text);
		Assert.False(m_box.gameObject.activeSelf);
	}
}
