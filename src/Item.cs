using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the achievement list: texts, up to three rewards, and a claim click on the row that
/// reports the row's id.
/// </summary>
public class Item : MonoBehaviour
{
    public enum EReceive
    {
        ENoReceive = 1,
        EReceived = 2,
        EUnReceived = 3,
    };

    public class CElementStruct
    {
        public uint m_guid;
        public EReceive m_received;
        public string m_mission = string.Empty;
        public string m_demand = string.Empty;
        public string m_schedule = string.Empty;
        public List<MissionItem.CMissRewardStruct> m_RewardList;

        public CElementStruct(uint gid, string _mission, string _demand, string _schedule, EReceive _received, List<MissionItem.CMissRewardStruct> _RewardList)
        {
            m_guid = gid;
            m_mission = _mission;
            m_demand = _demand;
            m_schedule = _schedule;
            m_received = _received;
            m_RewardList = _RewardList;
        }
    };

    public UILabel text_mission;
    public UILabel text_demand;
    public UILabel text_schedule;

    public delegate void dele(uint id);

    // Set by the grid only for rows that can be claimed; the row click does nothing without it.
    public dele m_delegate;

    public List<UILabel> t_reward = new List<UILabel>(3);
    public List<UISprite> itemicon = new List<UISprite>(3);
    public List<UISprite> goldicon = new List<UISprite>(3);

    // Two item slots: the quality frame, the item icon inside it and the count.
    public List<UISprite> m_itemquality = new List<UISprite>(2);
    public List<UISprite> m_itemsprite = new List<UISprite>(2);
    public List<UILabel> m_itemnum = new List<UILabel>(2);

    private CElementStruct m_data;

    public void SetUIData(CElementStruct data)
    {
        text_mission.text = data.m_mission;
        text_demand.text = data.m_demand;
        text_schedule.text = data.m_schedule;

        SetRewards(data.m_RewardList, t_reward, goldicon, itemicon, m_itemquality, m_itemsprite, m_itemnum);

        // Claim listens on the whole row, as the daily rows do.
        UIEventListener.Get(gameObject).onClick = Receive;
        m_data = data;
    }

    /// <summary>
    /// Fills the reward widgets of an achievement or main-story row. The grid clears them before
    /// each fill, so only the rewards present are set. Item rewards take the item slots in order;
    /// the others use the slot of their index.
    /// </summary>
    public static void SetRewards(List<MissionItem.CMissRewardStruct> _list, List<UILabel> _reward, List<UISprite> _gold,
        List<UISprite> _item, List<UISprite> _quality, List<UISprite> _sprite, List<UILabel> _num)
    {
        if (_list != null)
        {
            int itemSlot = 0;
            for (int i = 0; i < _list.Count; i++)
            {
                MissionItem.CMissRewardStruct r = _list[i];
                switch (r.m_itemtype)
                {
                    //金币 钻石 战令值 战胜经验道具 体力
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 19:
                        if (r.m_itemtype == 7)
                            _gold[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        _gold[i].spriteName = r.m_itemtype == 1 ? "ui_golds" : r.m_itemtype == 3 ? "ui_button_leg" : r.m_itemtype == 5 ? "ui_gem" : r.m_itemtype == 7 ? "9015" : "activepoint";
                        _reward[i].text = "x" + r.m_itemnum;
                        NGUITools.SetActive(_gold[i].gameObject, true);
                        break;
                    //伙伴
                    case 4:
                        _reward[i].text = LogicHelper.GetUIStringById("PARTNER_NUMBER") + r.m_itemnum;
                        break;
                    //道具
                    case 2:
                        _quality[itemSlot].spriteName = "uibox_itemquality0" + r.m_itemquality;
                        _sprite[itemSlot].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        _sprite[itemSlot].spriteName = r.m_icon;
                        _num[itemSlot].text = "x" + r.m_itemnum;
                        NGUITools.SetActive(_quality[itemSlot].gameObject, true);
                        itemSlot++;
                        break;
                    //经验
                    case 6:
                        _item[i].spriteName = "exp";
                        _reward[i].text = "x" + r.m_itemnum;
                        NGUITools.SetActive(_item[i].gameObject, true);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    private void Receive(GameObject obj)
    {
        if (m_delegate == null)
            return;

        m_delegate(m_data.m_guid);
    }
}
