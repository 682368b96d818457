/*
 * Fills one score-ranking row. Ranks 1 to 3 show a medal sprite, other ranks show their number,
 * and name and score are always written.
 */
using UnityEngine;

public class UILimitHeroScoreRankItem : MonoBehaviour 
{
	public UISprite m_rankIcon;
	public UILabel m_nameLabel;
	public UILabel m_scoreLabel;
	public UILabel m_scoreRankLabel;



	public void SetContent(uint rank, string name, uint score)
	{
		// Both branches set both objects, so a reused row switches cleanly when its rank changes.
		// Rank 0 lands here with no sprite set.
		if(rank <= 3)
		{
			NGUITools.SetActive(m_rankIcon.gameObject,true);
			NGUITools.SetActive(m_scoreRankLabel.gameObject,false);
			if(rank == 1)
			{
				m_rankIcon.spriteName = "frist";
			}
			else if(rank == 2)
			{
				m_rankIcon.spriteName = "secend";
			}
			else if(rank == 3)
			{
				m_rankIcon.spriteName = "three";
			}
		}
		else
		{
			NGUITools.SetActive(m_rankIcon.gameObject,false);
			NGUITools.SetActive(m_scoreRankLabel.gameObject,true);
			m_scoreRankLabel.text = rank + "";
		}

		m_nameLabel.text = name;
		m_scoreLabel.text = score + "";
	}
}
