/*
 * Only holds inspector-set references for one row: five labels plus rank, head icon and quality
 * sprites.
 */
using UnityEngine;

public class FactionDupRankLine : MonoBehaviour {
    public UILabel          m_labLvl;
    public UILabel          m_labName;
	public UILabel			m_labRank;
	public UILabel			m_labAllHp;
	public UILabel			m_labFightNum;
	public UISprite         m_sprRank;
	public UISprite         m_sprHeadIcon;
	public UISprite         m_sprHeadQuality;
}
