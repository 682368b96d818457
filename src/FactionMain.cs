/*
 * Only holds inspector-set references to a close button and two child panels.
 */
using UnityEngine;

public class FactionMain : MonoBehaviour {
	public UIButton 	  m_btnClose;
	public UIFactionInfo  m_factionInfo;
	public CreatFaction   m_creatFaction;
}
