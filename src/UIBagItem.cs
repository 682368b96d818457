/*
 * Fills one bag cell from an ItemData in a single call. The quality becomes a frame sprite name,
 * the flag picks both the icon's atlas and the corner sprite, and the count is written as a plain
 * number.
 */
using UnityEngine;

/// <summary>
/// Bag item cell: quality frame, item icon, count and corner flag.
/// </summary>
public class UIBagItem : MonoBehaviour
{
    public enum EItemBgType
    {
        Normal = 0,
        Crystal,
        GodUtensil,
    }

    public enum EItemFalgType
    {
        Normal = 0,
        Stone,
        Fragment,
    }

    public class ItemData
    {
        public uint m_iconid;
        public uint m_quality;
        public uint m_num;
        public EItemFalgType m_flag;

        public ItemData(uint _iconid, uint _quality, uint _num, EItemFalgType _flag = EItemFalgType.Normal)
        {
            m_iconid = _iconid;
            m_quality = _quality;
            m_num = _num;
            m_flag = _flag;
        }
    }

    public UISprite m_Quality;
    public UISprite m_Icon;
    public UILabel m_Num;
    public UISprite m_flag;

    public void SetItemData(ItemData _data)
    {
        // Quality 3 gives "uibox_itemquality03". A quality of 10 or more still gets the "0", so 10
        // gives "uibox_itemquality010".
        m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality;
        // Stone items are drawn from the monster atlas, as the mission and carnival rows draw them.
        bool stone = _data.m_flag == EItemFalgType.Stone;
        m_Icon.atlas = UILogicHelper.GetAtlasByName(stone ? "Atlas_Monsters" : "Atlas_Items");
        // Icon id 12 gives "icon_12" from Atlas_Monsters for a stone, and "12" from Atlas_Items
        // otherwise.
        m_Icon.spriteName = (stone ? "icon_" : string.Empty) + _data.m_iconid;
        // The count has no "x" prefix, unlike the mission rows.
        m_Num.text = _data.m_num.ToString();

        switch (_data.m_flag)
        {
            case EItemFalgType.Normal:
                // A normal item clears the corner sprite.
                m_flag.spriteName = string.Empty;
                break;
            case EItemFalgType.Fragment:
                m_flag.spriteName = "piece";
                break;
            case EItemFalgType.Stone:
                m_flag.spriteName = "piece3";
                break;
        }
    }
}
