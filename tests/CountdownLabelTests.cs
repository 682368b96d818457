// AutoCountDownNGUILabel counting down over the frames, and TestAutoCountDownUILabel's button.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CountdownLabelTests : SceneTest
{
	static AutoCountDownNGUILabel Build(out UILabel label)
	{
		GameObject root = Scene.Root("Timer");
		// The root stays inactive until m_LabelObject is assigned, because Awake on a component
		// added to an inactive object waits for activation.
		root.SetActive(false);
		AutoCountDownNGUILabel counter = root.AddComponent<AutoCountDownNGUILabel>();
		counter.m_LabelObject = Scene.Child(root, "Time");
		label = Scene.Add<UILabel>(root, "Time/Label");
		root.SetActive(true);
		return counter;
	}

	[Fact]
	public void CountsDownOneSecondPerSecondThenHidesAndReportsDone()
	{
		UILabel label;
		AutoCountDownNGUILabel counter = Build(out label);
		List<bool> done = new List<bool>();
		counter.m_OnCounterDone = d => done.Add(d);
		// Setting CountSeconds is expected to redraw the label at once, as hours:minutes:seconds.
		counter.CountSeconds = 3;
		Assert.Equal("00:00:03", label.text);
		Assert.True(counter.m_LabelObject.activeSelf);
		Host.Run(1.1f);
		Assert.Equal("00:00:02", label.text);
		Assert.Equal(2, counter.CountSeconds);
		// The callback is expected four times, only the last one with true. It is not expected
		// again after the label hides.
		Host.Run(2.2f);
		Assert.Equal("00:00:00", label.text);
		Assert.False(counter.m_LabelObject.activeSelf);
		Assert.Equal(new[] { false, false, false, true }, done);
		Host.Run(2f);
		Assert.Equal(4, done.Count);
	}

	[Fact]
	public void HoursKeepCountingPastOneDay()
	{
		UILabel label;
		AutoCountDownNGUILabel counter = Build(out label);
		// 3725 s is 1 h 2 min 5 s, which gives 01:02:05. 90061 s is 25 h 1 min 1 s, so hours are
		// not wrapped at 24.
		counter.CountSeconds = 3725;
		Assert.Equal("01:02:05", label.text);
		counter.CountSeconds = 90061;
		Assert.Equal("25:01:01", label.text);
	}

	[Fact]
	public void TestButtonStartsTheCountFromLastTime()
	{
		UILabel label;
		AutoCountDownNGUILabel counter = Build(out label);
		TestAutoCountDownUILabel tester = Scene.Root("Tester").AddComponent<TestAutoCountDownUILabel>();
		tester.Label = counter;
		Host.Frame();
		// The click at (60, 15) is meant to hit the tester's button. The resulting 99 s reads as
		// 00:01:39.
		Host.ClickAt(new Vector2(60, 15));
		Host.Frame();
		Assert.Equal(99, counter.CountSeconds);
		Assert.Equal("00:01:39", label.text);
		Assert.True(counter.m_LabelObject.activeSelf);
	}
}
