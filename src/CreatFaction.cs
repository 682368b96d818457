/*
 * Only holds inspector-set NGUI references; the line array starts as ten null slots unless
 * serialized data replaces it.
 */
using UnityEngine;

public class CreatFaction : MonoBehaviour {
	public UIInput    m_inputId;
	public UILabel		  m_inputLable;
	public UIScrollView	m_scrollview;
	public UIGrid       m_grid;
	public UIButton			m_btnFind;
	public UILabel  		m_FindLab;
	public UIButton			m_btnCreat;
	public UILabel 	        m_CreatLab;

	public CreatFactionTip  m_creatFacTip;
	public FactionLine[]    m_FacLines=new FactionLine[10];
}
