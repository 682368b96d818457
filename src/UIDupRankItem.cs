/*
 * Holds inspector references for one rank row: rank sprite and number, name, level, frame, icon,
 * and two title/value label pairs.
 */
using UnityEngine;

public class UIDupRankItem : MonoBehaviour {
    public UISprite m_rankLevelSprite;
    public UILabel m_rankLevel;
    public UILabel m_name;
    public UILabel m_level;
    public UISprite m_frame;
    public UISprite m_icon;
    public UILabel m_advanceTitle;
    public UILabel m_advance;
    public UILabel m_starTitle;
    public UILabel m_star;

}
