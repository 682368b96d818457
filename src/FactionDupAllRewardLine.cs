/*
 * Only holds inspector-set references: a title, two state sprites, items and a reward listener.
 */
using UnityEngine;

public class FactionDupAllRewardLine : MonoBehaviour {
	public UILabel  	 m_labTitle;
	public UISprite 	 m_sprHaved;
	public UISprite		 m_sprNotGet;
	public UIBagItem[]  m_items;
	public UIEventListener m_btnGetReward;
}
