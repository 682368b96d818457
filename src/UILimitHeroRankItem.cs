/*
 * Fills one rank-reward row. Ids 1 to 3 show a medal sprite, higher ids show the band's start and
 * end rank, and every row shows the reward text.
 */
using UnityEngine;

public class UILimitHeroRankItem : MonoBehaviour 
{
	public UISprite m_rankIcon;
	public UILabel m_preLabel;
	public UILabel m_preRankLabel;
	public UILabel m_lastRankLabel;
	public UILabel m_lastLabel;

	public void SetContent(uint id, uint startIndex, uint lastIndex, string rewardInfo)
	{
		// Id 0 also takes this branch but gets no sprite.
		if(id <= 3)
		{
			NGUITools.SetActive(m_rankIcon.gameObject,true);
			if(id == 1)
			{
				m_rankIcon.spriteName = "frist";
			}
			else if(id == 2)
			{
				m_rankIcon.spriteName = "secend";
			}
			else if(id == 3)
			{
				m_rankIcon.spriteName = "three";
			}
		}
		else
		{
			m_preRankLabel.text = startIndex + "";
			m_lastRankLabel.text = lastIndex + "";
		}
		
		m_lastLabel.text = rewardInfo;
	}
}
