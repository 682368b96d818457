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

    public void SetData(CElementStruct data)
    {
        text_mission.text = data.m_mission;
        text_demand.text = data.m_demand;

        Item.SetRewards(data.m_RewardList, t_reward, goldicon, itemicon, m_itemquality, m_itemsprite, m_itemnum);

        UIEventListener.Get(btn_goto.gameObject).onClick = MoveTo;
        m_data = data;
    }

    private void MoveTo(GameObject obj)
    {
        m_delegateMoveTo(m_data.guid);
    }
}
