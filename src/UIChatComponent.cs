/*
 * Builds the chat panel's wiring: Init binds each button to a handler taken by key from the
 * caller's Hashtable, and OnChangeSelect swaps the input placeholder by chat channel. Clicking the
 * blacklist's mask hides that panel.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using CustomData_ZX;

public class UIChatComponent : MonoBehaviour
{
	public UIButton btn_Send;
	public UIButton btn_Close;

	public UIEventListener btn_ZH;
	public UIEventListener btn_World;
	public UIEventListener btn_Faction;

	public UIPopupList m_listType;

	public UIInput m_inputField;
	public UILabel m_labComposite;
	public UILabel m_labWorld;

	public UIBlacklistComponent m_blacklist;
	public UIButton m_btnBlacklist;
	public UILabel m_textBlacklist;

	public UILabel m_labSecretSociety;

	public UIToggle m_togPrivate;
	public UILabel m_labPrivate;

	public List<string> m_uiListStr = new List<string>();
	// Use this for initialization
	public void Init(Hashtable callbackDic, List<string> _uiStr = null)
	{
		// Each key must hold a delegate of the cast type. Another type throws InvalidCastException
		// while Init runs.
		EventDelegate.Add(btn_Send.onClick, (EventDelegate.Callback)callbackDic["SendMessage"]);
		EventDelegate.Add(btn_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);

		// Assigning onClick replaces any listener already on these buttons, while
		// EventDelegate.Add above appends to a list.
		btn_World.onClick = (UIEventListener.VoidDelegate)callbackDic["OnWorldClick"];
		btn_Faction.onClick = (UIEventListener.VoidDelegate)callbackDic["OnFactionClick"];
		btn_ZH.onClick = (UIEventListener.VoidDelegate)callbackDic["OnZHClick"];

		EventDelegate.Add(m_btnBlacklist.onClick, (EventDelegate.Callback)callbackDic["OnBlacklistClick"]);
		m_blacklist.m_Mask.onClick = OnMaskClick;
		

		// With no list given, the strings set in the Inspector stay.
		if (_uiStr != null)
			m_uiListStr = _uiStr;
	}

	void OnMaskClick(GameObject o)
	{
		m_blacklist.gameObject.SetActive(false); 
	}

	public void OnChangeSelect()
	{
		// Placeholder 1 is used only when the third popup item is selected, and placeholder 0 for
		// every other choice. So items needs at least three entries and m_uiListStr at least two.
		if (m_listType.value != m_listType.items[2])
		{
			m_inputField.defaultText = m_uiListStr[0];
		}
		else
		{
			m_inputField.defaultText = m_uiListStr[1];
		}
	}
}
