/*
 * Only holds inspector-set references: seven labels and six button listeners, paired as
 * left/right, add/minus, quit and save.
 */
using UnityEngine;

public class UIFacInstal : MonoBehaviour {
	public UILabel m_Title;
	public UILabel m_FacType;
	public UILabel m_FacMinLv;
	public UILabel text_Type;
	public UILabel text_Lv;
	public UILabel text_Quit;
	public UILabel text_Save;
	public UIEventListener m_btnLeft;
	public UIEventListener m_btnRight;
	public UIEventListener m_btnAdd;
	public UIEventListener m_btnMinus;
	public UIEventListener m_btnQuit;
	public UIEventListener m_btnSave;
}
