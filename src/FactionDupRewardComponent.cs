/*
 * Only holds inspector-set references: a title, an item grid, a close listener and a loop scroll.
 */
using UnityEngine;

public class FactionDupRewardComponent : MonoBehaviour {

	public UILabel		   	    m_labTitle;
	public UIGrid		       	m_ItemGrid;
	public UIEventListener		m_btnClose;
	public LoopScrollView_ZX    m_loopScroll;
}
