/*
 * Fills a hero head cell with a head-id icon, a quality frame, a star count and a name.
 */
using UnityEngine;

public class UILimitHeroItemContainer : MonoBehaviour 
{
	public UISprite m_heroIcon;
	public UILabel m_heroNameLabel;
	public UISprite m_heroFrame;
	public UIStarLv m_heroStar;

	public void SetContent( string name, uint headId, uint quality, int starLevel )
	{
		m_heroIcon.spriteName = "icon_"+headId;

		// Quality is padded to two digits, so 3 gives "uibox_quality03". All three button state
		// sprites get the same name, so hover and press keep this frame.
		m_heroFrame.GetComponent<UISprite>().spriteName = "uibox_quality" + quality.ToString("00");
		m_heroFrame.GetComponent<UIButton>().hoverSprite = "uibox_quality" + quality.ToString("00");
		m_heroFrame.GetComponent<UIButton>().pressedSprite = "uibox_quality" + quality.ToString("00");
		m_heroFrame.GetComponent<UIButton>().normalSprite = "uibox_quality" + quality.ToString("00");

		m_heroStar.SetStarLvVisible((uint)starLevel);
		m_heroNameLabel.text = name;
	}

}
