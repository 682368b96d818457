/*
 * Only holds inspector-set references: three labels, an item grid, a sprite, OK and close
 * listeners, item icons and their listeners.
 */
using UnityEngine;

public class RewardShowComponent : MonoBehaviour {
	public UILabel      	m_labTips;
	public UILabel  	 	m_labTitle;
	public UILabel      	m_labBtnOk;
	public UIGrid	    	m_ItemsGrid;
	public UISprite     	m_sprhaved;
	public UIEventListener	m_btnOK;
	public UIEventListener	m_btnClose;
	public UIBagItem[]     	m_itemIcons;
	public UIEventListener[]m_itemEvent;
}
