/*
 * Only holds inspector-set references: labels, a description input, and change and close
 * listeners.
 */
using UnityEngine;

public class UIChangeDesc : MonoBehaviour {
	public UILabel  	   m_labTitle;
	public UIInput         m_inputDesc;
	public UILabel  	   m_labInput;
	public UILabel  	   m_btnLable;
	public UIEventListener m_btnChange;
	public UIEventListener m_btnClose;
}
