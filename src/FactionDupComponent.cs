/*
 * Only holds inspector-set NGUI references: labels, a boss sprite, a background texture, and
 * arrays of sprites, button listeners and progress bars; nothing here ties the array lengths to
 * one another.
 */
using UnityEngine;

public class FactionDupComponent : MonoBehaviour {

	public UILabel		      		m_labTitle;
	public UILabel              	m_labCount;
	public UILabel		      		m_labCntTime;
	public UILabel					m_labAllTime;
	public UILabel              	m_labCntTips;
	
	public UISprite              	m_sprBossIcon;
	public UITexture				m_texDupbgImg;
	public UISprite[]	      		m_sprDupKilled;

	public UIEventListener          m_btnRank;
	public UIEventListener          m_btnAddCount;
	public UIEventListener		    m_btnAllReward;
	public UIEventListener[]        m_btnDupIcons;
	public UIEventListener[]        m_btnGetReward;

	public UIProgressBar[]			m_dupPointHpProgress;
}
