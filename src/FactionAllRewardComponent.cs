/*
 * Only holds inspector-set references: an item grid, a title, a close listener and a loop scroll.
 */
using UnityEngine;

public class FactionAllRewardComponent : MonoBehaviour {
	public UIGrid 			 m_itemGrid;
	public UILabel  		 m_labTitle;
	public UIEventListener   m_btnClose;
	public LoopScrollView_ZX m_loopScroll;
}
