/*
 * Shows one stage node on the map: its button sprite, position, scale, up to three earned stars, a
 * friend marker and whether it can be pressed.
 */
using UnityEngine;

public class UIDuplicateIcon : MonoBehaviour
{
    public UIButton m_button;
    public UISprite m_friendIcon;
    public UILabel m_name;
    public UILabel m_level;
    public UISprite[] m_stars = new UISprite[_STARSNUM];
    private const string _star_b = "ui_star_blank";
    private const string _star_y = "ui_star_yellow";

    private const int _STARSNUM = 3;

    /// <summary>
    /// Only whether a FriendData is passed matters here; its fields are private and not read in
    /// this code.
    /// </summary>
    public class FriendData
    {
        private uint m_icon;
        private string m_name;
        private string m_level;
        public FriendData(uint _iconID, string _name, string _level)
        {
            m_icon = _iconID;
            m_name = _name;
            m_level = _level;
        }
    }

    /// <summary>
    /// The button sprite is set on the UIButton found on this object, which need not be m_button.
    /// With _starNum 2, stars 0 and 1 turn yellow; any value of 3 or more fills all three.
    /// </summary>
    public void SetData(uint _starNum, FriendData _fd, bool _enable, string _icon, Vector2 _pos, Vector2 _scale)
    {
        GetComponent<UIButton>().normalSprite = _icon;
        transform.localPosition = _pos;
        transform.localScale = _scale;
        // Earned stars turn yellow and the rest blank.
        for (int i = 0; i < _STARSNUM; i++)
        {
            if (i < _starNum)
            {
                m_stars[i].spriteName = _star_y;
            }
            else
            {
                m_stars[i].spriteName = _star_b;
            }
        }

        NGUITools.SetActive(m_friendIcon.gameObject, _fd != null);
        m_button.isEnabled = _enable;
    }

    public void SetVisible(bool _b)
    {
        NGUITools.SetActive(gameObject, _b);
    }
}
