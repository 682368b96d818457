/*
 * Checks that MissionReceiveComponent and NewPlayerReceiveComponent each run the Sure callback
 * from the Hashtable given to Init when their Sure button is clicked. It also checks that
 * SetVisible with false deactivates the object passed in. Because both share one table, the
 * counter reaches two.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class RewardDialogTests : SceneTest
{
	[Fact]
	public void SureRunsTheCallbackAndSetVisibleHides()
	{
		int sure = 0;
		Hashtable callbacks = new Hashtable { { "Sure", (EventDelegate.Callback)(() => sure++) } };
		GameObject missionRoot = Scene.Root("MissionReceive");
		MissionReceiveComponent mission = missionRoot.AddComponent<MissionReceiveComponent>();
		mission.m_Sure = Scene.Add<UIButton>(missionRoot, "Sure");
		GameObject newPlayerRoot = Scene.Root("NewPlayerReceive");
		NewPlayerReceiveComponent newPlayer = newPlayerRoot.AddComponent<NewPlayerReceiveComponent>();
		newPlayer.m_Sure = Scene.Add<UIButton>(newPlayerRoot, "Sure");

		mission.Init(callbacks);
		newPlayer.Init(callbacks);
		Scene.Click(mission.m_Sure.gameObject);
		Scene.Click(newPlayer.m_Sure.gameObject);
		mission.SetVisible(missionRoot, false);
		newPlayer.SetVisible(newPlayerRoot, false);

		Assert.Equal(2, sure);
		Assert.False(missionRoot.activeSelf);
		Assert.False(newPlayerRoot.activeSelf);
	}
}
