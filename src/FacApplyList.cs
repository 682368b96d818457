/*
 * Only holds inspector-set NGUI references: labels, a scroll view, a grid, a loop scroll, player
 * rows, and add-all, clear and close listeners.
 */
using UnityEngine;

public class FacApplyList : MonoBehaviour {
	public UILabel  m_labTitle;
	public UILabel  m_labAddAll;
	public UILabel  m_labClear;
	public UIScrollView m_Scroll;
	public UIGrid   	m_Grid;
	public LoopScrollView_ZX   m_loopScroll;
	public PlayerLine[] m_playerList;
	public UIEventListener m_btnAddAll;
	public UIEventListener m_btnClear;
	public UIEventListener m_btnClose;
}
