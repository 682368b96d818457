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

    /// <summary>
    /// The grid clears the reward widgets before each fill, so only the rewards present are set.
    /// Item rewards take the item slots in order; the others use the slot of their index.
    /// </summary>
    public void SetUIData(CElementStruct data)
    {
        text_mission.text = data.m_mission;
        text_demand.text = data.m_demand;
        text_schedule.text = data.m_schedule;

        if (data.m_RewardList != null)
        {
            int k = 0;
            for (int i = 0; i < data.m_RewardList.Count; i++)
            {
                MissionItem.CMissRewardStruct r = data.m_RewardList[i];
                switch (r.m_itemtype)
                {
                    //金币 钻石
                    case 1:
                    case 3:
                        goldicon[i].spriteName = r.m_itemtype == 1 ? "ui_golds" : "ui_button_leg";
                        t_reward[i].text = "x" + r.m_itemnum;
                        NGUITools.SetActive(goldicon[i].gameObject, true);
                        break;
                    //道具
                    case 2:
                        m_itemquality[k].spriteName = "uibox_itemquality0" + r.m_itemquality;
                        m_itemsprite[k].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_itemsprite[k].spriteName = r.m_icon;
                        m_itemnum[k].text = "x" + r.m_itemnum;
                        NGUITools.SetActive(m_itemquality[k].gameObject, true);
                        k++;
                        break;
                    //经验
                    case 6:
                        itemicon[i].spriteName = "exp";
                        t_reward[i].text = "x" + r.m_itemnum;
                        NGUITools.SetActive(itemicon[i].gameObject, true);
                        break;
                    default:
                        break;
                }
            }
        }

        // Claim listens on the whole row, as the daily rows do.
        UIEventListener.Get(gameObject).onClick = Receive;
        m_data = data;
    }

    private void Receive(GameObject obj)
    {
        if (m_delegate == null)
            return;

        m_delegate(m_data.m_guid);
    }
}
