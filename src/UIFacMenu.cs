/*
 * Only holds inspector-set references to six button listeners, including close.
 */
using UnityEngine;

public class UIFacMenu : MonoBehaviour {
	public UIEventListener m_btnClose;
	public UIEventListener m_btnManager;
	public UIEventListener m_btnJoinManager;
	public UIEventListener m_btnChangeDesc;
	public UIEventListener m_btnQuitFaction;
	public UIEventListener m_btnInstal;
}
