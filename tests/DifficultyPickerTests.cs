/*
 * Exercises UIChoseDifficultyComponent's Show, UpdateUIAfterBuy and Close. The picker gets a fixed
 * set of six strings, two unlocked levels and level requirements of 10, 20 and 30. Each callback
 * appends a word to m_calls, so the asserts show which buttons were live.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DifficultyPickerTests : SceneTest
{
	UIChoseDifficultyComponent m_picker;
	List<string> m_calls = new List<string>();

	public DifficultyPickerTests()
	{
		GameObject root = Scene.Root();
		UIChoseDifficultyComponent p = m_picker = root.AddComponent<UIChoseDifficultyComponent>();
		p.m_title = Scene.Add<UILabel>(root, "Title");
		p.m_content = Scene.Add<UILabel>(root, "Content");
		p.m_count = Scene.Add<UILabel>(root, "Count");
		p.m_buy = Scene.Add<UIButton>(root, "Buy");
		p.m_buyTxt = Scene.Add<UILabel>(root, "Buy/Label");
		p.m_mask = Scene.Add<UIEventTrigger>(root, "Mask");
		p.m_btnSel = new UIButton[3];
		p.m_btnSelStr = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			p.m_btnSel[i] = Scene.Add<UIButton>(root, "Sel/" + i);
			Scene.Add<BoxCollider>(root, "Sel/" + i);
			p.m_btnSelStr[i] = Scene.Add<UILabel>(root, "Sel/" + i + "/Label");
		}
	}

	/// <summary>
	/// left is typed as object, and the tests pass both an int (3) and a uint (0u).
	/// </summary>
	void Show(object left)
	{
		m_picker.Show((EventDelegate.Callback)(() => m_calls.Add("mask")), new List<string> { "Difficulty", "Left: ", "Level ", "None left", "Buy", "Pick one" },
			(EventDelegate.Callback)(() => m_calls.Add("pick")), 2, (EventDelegate.Callback)(() => m_calls.Add("buy")), left, new uint[] { 10, 20, 30 });
	}

	[Fact]
	public void UnlockedButtonsAreNumberedAndLockedOnesShowTheirLevelInRed()
	{
		Show(3);
		// Button 1 is unlocked and logs pick. Button 2 lies beyond the two unlocked levels and
		// logs nothing.
		Scene.Click(m_picker.m_btnSel[1].gameObject);
		Scene.Click(m_picker.m_btnSel[2].gameObject);
		Scene.Click(m_picker.m_mask.gameObject);

		Assert.Equal(new[] { "pick", "mask" }, m_calls);
		Assert.Equal("Difficulty Buy Pick one", m_picker.m_title.text + " " + m_picker.m_buyTxt.text + " " + m_picker.m_content.text);
		Assert.Equal("Left: 3", m_picker.m_count.text);
		// While attempts are left, the buy button is hidden.
		Assert.False(m_picker.m_buy.gameObject.activeSelf);
		// An unlocked button reads the level prefix plus its 1-based index, in white. A locked
		// button shows its requirement (30 for index 2) followed by the LVL_OPEN text, in colour
		// 215, 93, 71.
		Assert.Equal("Level 2", m_picker.m_btnSelStr[1].text);
		Assert.Equal(Color.white, m_picker.m_btnSelStr[1].color);
		Assert.Equal("30T:LVL_OPEN", m_picker.m_btnSelStr[2].text);
		Assert.Equal((Color)new Color32(215, 93, 71, 255), m_picker.m_btnSelStr[2].color);
		m_picker.UpdateUIAfterBuy(5);
		Assert.Equal("Left: 5", m_picker.m_count.text);
	}

	[Fact]
	public void WithNoAttemptsLeftBuyingShowsAndCloseCallsBack()
	{
		// With no attempts left, the count shows the none-left string and the buy button is live.
		Show(0u);
		Scene.Click(m_picker.m_buy.gameObject);
		m_picker.Close((UIMaster.CloseCallback)(b => m_calls.Add("closed " + b)));

		Assert.Equal("None left", m_picker.m_count.text);
		Assert.Equal(new[] { "buy", "closed False" }, m_calls);
		Assert.False(m_picker.gameObject.activeSelf);
	}
}
