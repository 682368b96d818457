using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the main-story list: texts, up to three rewards and a go-to button that reports the
/// row's id.
/// </summary>
public class MainMissItem : MonoBehaviour
{
    public enum EState
    {
        EMoveTo = 1,
        ESuccessed = 2,
    };

    public class CElementStruct
    {
        public EState estate;
        public uint guid;
        public string m_mission = string.Empty;
        public string m_demand = string.Empty;
        public List<MissionItem.CMissRewardStruct> m_RewardList;

        public CElementStruct(uint _guid, string _mission, string _demand, EState _estate, List<MissionItem.CMissRewardStruct> _RewardList)
        {
            guid = _guid;
            m_mission = _mission;
            m_demand = _demand;
            estate = _estate;
            m_RewardList = _RewardList;
        }
    };

    public UILabel text_mission;
    public UILabel text_demand;
    public UISprite btn_goto;

    public delegate void delegateMoveTo(uint id);

    // Assigned by the grid after SetData, so the click reads it only when it happens.
    public delegateMoveTo m_delegateMoveTo;

    public List<UILabel> t_reward = new List<UILabel>(3);
    public List<UISprite> goldicon = new List<UISprite>(3);
    public List<UISprite> itemicon = new List<UISprite>(3);

    // Two item slots: the quality frame, the item icon inside it and the count.
    public List<UISprite> m_itemquality = new List<UISprite>(2);
    public List<UISprite> m_itemsprite = new List<UISprite>(2);
    public List<UILabel> m_itemnum = new List<UILabel>(2);

    private CElementStruct m_data;

    /// <summary>
    /// The grid clears the reward widgets before each fill, so only the rewards present are set.
    /// Item rewards take the item slots in order; the others use the slot of their index.
    /// </summary>
    public void SetData(CElementStruct data)
    {
        text_mission.text = data.m_mission;
        text_demand.text = data.m_demand;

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

        UIEventListener.Get(btn_goto.gameObject).onClick = MoveTo;
        m_data = data;
    }

    private void MoveTo(GameObject obj)
    {
        m_delegateMoveTo(m_data.guid);
    }
}
