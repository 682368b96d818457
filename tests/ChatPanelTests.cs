// UIChatComponent wires its buttons from a callback table, the mask hides the blacklist, the channel picks the placeholder.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ChatPanelTests : SceneTest
{
	[Fact]
	public void InitWiresButtonsMaskHidesBlacklistAndChannelPicksPlaceholder()
	{
		GameObject root = Scene.Root("Chat");
		UIChatComponent ui = root.AddComponent<UIChatComponent>();
		ui.btn_Send = Scene.Add<UIButton>(root, "Send");
		ui.btn_Close = Scene.Add<UIButton>(root, "Close");
		ui.btn_ZH = Scene.Add<UIEventListener>(root, "Channels/All");
		ui.btn_World = Scene.Add<UIEventListener>(root, "Channels/World");
		ui.btn_Faction = Scene.Add<UIEventListener>(root, "Channels/Faction");
		ui.m_btnBlacklist = Scene.Add<UIButton>(root, "Blacklist");
		ui.m_blacklist = Scene.Add<UIBlacklistComponent>(root, "BlacklistPanel");
		ui.m_blacklist.m_Mask = Scene.Add<UIEventListener>(root, "BlacklistPanel/Mask");
		ui.m_listType = Scene.Add<UIPopupList>(root, "Type");
		ui.m_listType.items = new List<string> { "All", "World", "Private" };
		ui.m_inputField = Scene.Add<UIInput>(root, "Input");
		List<string> log = new List<string>();
		// Init reads the callbacks by these key names, so each key must match. Each value must
		// also have the delegate type its control takes: EventDelegate.Callback for UIButtons and
		// VoidDelegate for UIEventListeners.
		Hashtable callbacks = new Hashtable
		{
			{ "SendMessage", (EventDelegate.Callback)(() => log.Add("send")) },
			{ "Close", (EventDelegate.Callback)(() => log.Add("close")) },
			{ "OnWorldClick", (UIEventListener.VoidDelegate)(go => log.Add("world")) },
			{ "OnFactionClick", (UIEventListener.VoidDelegate)(go => log.Add("faction")) },
			{ "OnZHClick", (UIEventListener.VoidDelegate)(go => log.Add("all")) },
			{ "OnBlacklistClick", (EventDelegate.Callback)(() => log.Add("blacklist")) },
		};
		ui.Init(callbacks, new List<string> { "Say something", "Whisper to" });
		// The buttons are clicked in an order that differs from the table, so the log proves each
		// button got its own callback.
		foreach (string path in new[] { "Send", "Channels/Faction", "Channels/World", "Channels/All", "Blacklist", "Close" })
		{
			Scene.Click(root.transform.Find(path).gameObject);
		}
		Assert.Equal(new[] { "send", "faction", "world", "all", "blacklist", "close" }, log);

		// Clicking the blacklist panel's mask is expected to close the panel.
		Scene.Click(ui.m_blacklist.m_Mask.gameObject);
		Assert.False(ui.m_blacklist.gameObject.activeSelf);

		// The test attaches OnChangeSelect to the popup itself before it changes the popup's
		// value.
		EventDelegate.Add(ui.m_listType.onChange, ui.OnChangeSelect);
		// Private selects the second placeholder string, and any other channel gets the first.
		ui.m_listType.value = "Private";
		Assert.Equal("Whisper to", ui.m_inputField.defaultText);
		ui.m_listType.value = "World";
		Assert.Equal("Say something", ui.m_inputField.defaultText);
		// Calling Init again without the strings must keep the placeholders from the first call.
		ui.Init(callbacks);
		ui.m_listType.value = "Private";
		Assert.Equal("Whisper to", ui.m_inputField.defaultText);
	}
}
