/*
 * Holds a rank icon and four label references set in the editor.
 */
using UnityEngine;

public class UILimitTimeHeroInfo : MonoBehaviour 
{
	public UISprite m_rankIcon;
	public UILabel m_preLabel;
	public UILabel m_preRankLabel;
	public UILabel m_lastRankLabel;
	public UILabel m_lastLabel;

	public void SetContent()
	{

	}
}
