using UnityEngine;

/// <summary>
/// Partner head: icon, quality frame and stars.
/// </summary>
public class UIHeadImg : MonoBehaviour
{
    public class PartnerData
    {
        public uint m_iconid;
        public uint m_color;
        public uint m_star;

        public PartnerData(uint _iconid, uint _color, uint _star)
        {
            m_iconid = _iconid;
            m_color = _color;
            m_star = _star;
        }
    }

    public UISprite m_PartnerIcon;
    public UISprite m_PartnerColor;
    public UIStarLv m_StarLv;

    /// <summary>
    /// Partner icons come from the monster atlas under an "icon_" prefix.
    /// </summary>
    public void SetData(PartnerData _data)
    {
        m_PartnerIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
        m_PartnerIcon.spriteName = "icon_" + _data.m_iconid;
        m_PartnerColor.spriteName = "uibox_itemquality0" + _data.m_color;
        m_StarLv.SetStarLvVisible(_data.m_star);
    }
}
