/*
 * Only holds inspector-set NGUI references: several labels, two inputs each with a label, a create
 * button, a close listener and a coin tip object.
 */
using UnityEngine;

public class CreatFactionTip : MonoBehaviour {
	public UILabel  m_labTitle;
	public UILabel  m_btnLable;
	public UILabel	m_facName;
	public UILabel	m_facDesc;
	public UILabel	m_coinTitle;
	public UILabel	m_coinValue;
	public UILabel	m_needVipTip;
	public UIInput	m_inputName;
	public UILabel	m_inputNameValue;
	public UIInput	m_inputDesc;
	public UILabel	m_inputDescValue;
	public UIButton	m_btnCreat;
	public UIEventListener	m_btnClose;
	public GameObject       m_coinTips;
}
