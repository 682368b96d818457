/*
 * Shows one mission row. SetUIData copies the mission text into labels and fills one reward slot
 * per reward entry, choosing the icon and count from the entry's item type. The row state picks
 * which of the goto, receive and received buttons is shown. The data object is kept so that the
 * Goto and Receive click handlers can pass its m_guid to callbacks the owner assigned, and Receive
 * marks that same object as received.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionItem : MonoBehaviour
{
    /// <summary>
    /// One reward; m_itemtype picks how SetUIData draws it, and m_flag matters only for type 2 item
    /// rewards.
    /// </summary>
    public class CMissRewardStruct
    {
        public uint m_itemtype;
        public uint m_itemid;
        public uint m_itemnum;
        public uint m_itemquality;
        public string m_icon;
        public UIBagItem.EItemFalgType m_flag;
        
        public CMissRewardStruct(uint _itemtype, uint _itemid, uint _itemnum, uint _itemquality, string _icon, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
        {
            m_itemtype = _itemtype;
            m_itemid = _itemid;
            m_itemnum = _itemnum;
            m_itemquality = _itemquality;
            m_icon = _icon;
            m_flag = _flag;
        }
    }

    /// <summary>
    /// Row state; values start at 1.
    /// </summary>
    public enum EState
    {
        EGoto = 1,
        EReceive= 2,
        EReceived = 3,
        ENotShow = 4,
    };

    /// <summary>
    /// Row data; m_guid goes to the goto and receive callbacks, and MissionGrid builds row names
    /// from m_iconid.
    /// </summary>
    public class CElementStruct
    {
        public EState m_state;
        public string m_mission = string.Empty;
        public string m_demand = string.Empty;
        public string m_schedule = string.Empty;
        public int m_guid;
        public List<CMissRewardStruct> m_RewardList;
        public uint m_iconid;
        public CElementStruct(int gid, string _mission, string _demand, string _schedule, EState _state,List<CMissRewardStruct> _RewardList,uint _iconid)
        {
            m_mission = _mission;
            m_demand = _demand;
            m_schedule = _schedule;
            m_guid = gid;
            m_state = _state;
            m_RewardList = _RewardList;
            m_iconid = _iconid;
        }
    };

    public UILabel text_mission;
    public UILabel text_demand;
    public UILabel text_schedule;
    public UILabel text_goto;
    public UISprite btn_goto;
    public UISprite btn_receive;
    public UISprite btn_received;

    private CElementStruct m_data;

    public delegate void delegateGoto(uint id);
    public delegate void delegateReceive(uint id);
    public delegate void delegateReceiveDlg(CElementStruct _data);
    /// <summary>
    /// Returns the multiplier that SetUIData applies to experience reward counts.
    /// </summary>
    public delegate int delegateRole();

    public delegateGoto m_delegateGoto;
    public delegateReceive m_delegateReceive;
    public delegateReceiveDlg m_delegateReceiveDlg;

    public delegateRole m_delegateRole;

    /// <summary>
    /// Parallel slot lists indexed by reward position; reward i uses entry i of each, so each needs
    /// at least as many entries as the longest reward list.
    /// </summary>
    public List<UILabel> m_rewardname = new List<UILabel>(3);
    public List<UISprite> m_itemIcon = new List<UISprite>(3);
    public List<UISprite> m_goldIcon = new List<UISprite>(3);


    public List<GameObject> m_itemquality = new List<GameObject>(3);
    public List<UISprite> m_itemicon = new List<UISprite>(3);
    public List<UISprite> m_itemflag = new List<UISprite>(3);
    public List<UILabel> m_itemnum = new List<UILabel>(3);
    /// <summary>
    /// Icons and counts are hidden first, so slots past the end of this row's reward list stay
    /// empty.
    /// </summary>
    public void SetUIData(CElementStruct data)
    {
        
        text_mission.text = data.m_mission;
        text_demand.text = data.m_demand;
        text_schedule.text = data.m_schedule;

        for (int i = 0; i < m_rewardname.Count; i++)
        {
            NGUITools.SetActive(m_itemIcon[i].gameObject, false);
            NGUITools.SetActive(m_goldIcon[i].gameObject, false);
        }
        for (int i = 0; i < m_itemnum.Count; i++)
        {
            NGUITools.SetActive(m_itemquality[i], false);
            m_itemnum[i].text = string.Empty;
        }

        // A reward's slot is its index in m_RewardList; types 1, 3, 5, 7 and 19 show a sprite on
        // m_goldIcon with an "x" count, so 200 gold reads "x200".
        if (data.m_RewardList != null)
        {
            for (int i = 0; i < data.m_RewardList.Count; i++)
            {
                switch (data.m_RewardList[i].m_itemtype)
                {
                    //金币
                    case 1:
                        m_goldIcon[i].spriteName = "ui_golds";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    //道具
                    case 2:

                        // Item rewards draw on the m_itemicon slot with a quality frame named from
                        // the quality (3 gives "uibox_itemquality03"); Stone uses the monsters
                        // atlas with an "icon_" prefix, Stone and Fragment each show a flag
                        // sprite, and an unknown flag leaves the slot empty.
                        switch (data.m_RewardList[i].m_flag)
                        {
                            case UIBagItem.EItemFalgType.Normal:
                                m_itemicon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemicon[i].spriteName = data.m_RewardList[i].m_icon;
                                m_itemnum[i].text = "x" + data.m_RewardList[i].m_itemnum;
                                m_itemquality[i].SetActive(true);
                                m_itemquality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_itemflag[i].gameObject.SetActive(false);
                                
                                break;
                            case UIBagItem.EItemFalgType.Stone:

                                m_itemicon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
                                m_itemicon[i].spriteName = "icon_" + data.m_RewardList[i].m_icon;
                                m_itemnum[i].text = "x" + data.m_RewardList[i].m_itemnum;
                                m_itemquality[i].SetActive(true);
                                m_itemquality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_itemflag[i].gameObject.SetActive(true);
                                m_itemflag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemflag[i].spriteName = "piece3";

                                break;
                            case UIBagItem.EItemFalgType.Fragment:

                                m_itemicon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemicon[i].spriteName = data.m_RewardList[i].m_icon;
                                m_itemnum[i].text = "x" + data.m_RewardList[i].m_itemnum;
                                m_itemquality[i].SetActive(true); 
                                m_itemquality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
                                m_itemflag[i].gameObject.SetActive(true);
                                m_itemflag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                                m_itemflag[i].spriteName = "piece";

                                break;
                            default:
                                break;
                        }
                        
                        break;
                    //钻石
                    case 3:
                        m_goldIcon[i].spriteName = "ui_button_leg";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    //伙伴
                    case 4:
                        // Partner rewards are text only: a localized prefix then the count, with
                        // both icons hidden.
                        m_rewardname[i].text =LogicHelper.GetUIStringById("PARTNER_NUMBER") + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        NGUITools.SetActive(m_goldIcon[i].gameObject, false);
                        break;
                    //战令值
                    case 5:
                        m_goldIcon[i].spriteName = "ui_gem";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    //经验
                    case 6:
                        
                        // Count times m_delegateRole(), so a role value of 2 and a count of 50
                        // read "x100"; the delegate must be set before any type 6 reward is drawn.
                        m_itemIcon[i].spriteName = "exp";
                        m_rewardname[i].text = "x" + (m_delegateRole() * data.m_RewardList[i].m_itemnum).ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, false);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, true);
                        break;
                    //战胜经验道具
                    case 7:
                        m_goldIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
                        m_goldIcon[i].spriteName = "9015";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    //体力
                    case 19:
                        m_goldIcon[i].spriteName = "activepoint";
                        m_rewardname[i].text = "x" + data.m_RewardList[i].m_itemnum.ToString();
                        NGUITools.SetActive(m_goldIcon[i].gameObject, true);
                        NGUITools.SetActive(m_itemIcon[i].gameObject, false);
                        break;
                    // Unknown reward types leave the slot hidden.
                    default:
                        break;



                }

            }
        }


        // Only a claimable row listens on its body; pooled rows drop an earlier claim.
        transform.GetComponent<UIEventListener>().onClick = null;
        // Received and not-shown rows show no button; ENotShow also drops the receive callback, so
        // Receive returns early if it is invoked.
        switch (data.m_state)
        {
            case EState.EReceive:
                transform.GetComponent<UIEventListener>().onClick = Receive;
                btn_receive.gameObject.SetActive(true);
                btn_goto.gameObject.SetActive(false);
                btn_received.gameObject.SetActive(false);
                break;
            case EState.EGoto:
                btn_goto.transform.GetComponent<UIEventListener>().onClick = Goto;
                btn_goto.gameObject.SetActive(true);
                btn_receive.gameObject.SetActive(false);
                btn_received.gameObject.SetActive(false);
                text_goto.text = LogicHelper.GetUIStringById("LIMIT_GOTO");
                break;
            case EState.EReceived:
                btn_received.gameObject.SetActive(false);
                btn_goto.gameObject.SetActive(false);
                btn_receive.gameObject.SetActive(false);
                break;
            case EState.ENotShow:
                m_delegateReceive = null;

                btn_received.gameObject.SetActive(false);
                btn_goto.gameObject.SetActive(false);
                btn_receive.gameObject.SetActive(false);

                break;
            default:
                break;
        }
        // Stored last; Goto and Receive read it, so they act on the most recent SetUIData data.
        m_data = data;
    }

    public CElementStruct GetData()
    {
        return m_data;
    }

    /// <summary>
    /// Passes m_guid as uint with no null check, so m_delegateGoto must be set before the goto
    /// button is clicked.
    /// </summary>
    private void Goto(GameObject obj)
    {
        m_delegateGoto((uint)m_data.m_guid);
    }

    /// <summary>
    /// The state turns EReceived before the callback runs; CElementStruct is a class, so the
    /// caller's entry sees the change, and a redraw from it shows no buttons.
    /// </summary>
    private void Receive(GameObject obj)
    {
        if (m_delegateReceive == null)
            return;

        m_data.m_state = EState.EReceived;

        m_delegateReceive((uint)m_data.m_guid);
    }

}
