/*
 * Renders one reward row. SetUIData takes a CElementStruct and fills one slot per reward in the
 * parallel slot lists (icon atlas and sprite, count, quality frame, flag overlay, background,
 * stars), choosing each by the reward's type and flag. It then sets up the action button from the
 * element's state and keeps the element in m_data. Button clicks go through Goto, Receive or
 * Recharge to the matching public delegate with that stored element or its guid. Presses on a
 * reward frame go through COnPress to m_delegateClick with the frame's object name.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICarnivalItem : MonoBehaviour
{
    /// <summary>
    /// Describes one reward: a type that is cast to ERewardType when drawn, an id, a quality
    /// suffix, an icon sprite name, an amount and a star count, plus background and flag variants
    /// that default to Normal when omitted.
    /// </summary>
    public class CRewardStruct
    {
        public uint m_itemtype;
        public uint m_itemid;
        /// <summary>
        /// Appended to "uibox_itemquality0" to pick the frame sprite, so quality "2" selects
        /// "uibox_itemquality02".
        /// </summary>
        public string m_itemquality;
        public string m_itemicon;
        public uint m_itemnum;
        public uint m_itemstar;
        public UIBagItem.EItemBgType m_bg;
        public UIBagItem.EItemFalgType m_flag;
        public CRewardStruct(uint _itemtype, uint _itemid, string _itemquality, string _itemicon, uint _itemnum, uint _itemstar,
            UIBagItem.EItemBgType _bg = UIBagItem.EItemBgType.Normal, UIBagItem.EItemFalgType _flag = UIBagItem.EItemFalgType.Normal)
        { 
            m_itemtype = _itemtype;
            m_itemid = _itemid;
            m_itemquality = _itemquality;
            m_itemicon = _itemicon;
            m_itemnum = _itemnum;
            m_itemstar = _itemstar;
            m_bg = _bg;
            m_flag = _flag;
        }
    }
    /// <summary>
    /// One row's data: m_guid is what Recharge reports, m_state picks the button layout, and
    /// m_RewardList feeds the reward slots in order; when it is null, no slot is touched.
    /// </summary>
    public class CElementStruct
    {
        public uint m_guid;
        public uint m_day;
        public uint m_mark;
        /// <summary>
        /// The empty default is always overwritten by the constructor argument, which may itself be
        /// null.
        /// </summary>
        public string m_title = string.Empty;
        public EBtnState m_state;
        public List<CRewardStruct> m_RewardList;
        public CElementStruct(uint gid, uint _day, uint _mark, string _title, EBtnState _state, List<CRewardStruct> _RewardList)
        { 
        ///通过构造函数进行赋值，不用一个个赋值
            m_guid = gid;
            m_day = _day;
            m_mark = _mark;
            m_title = _title;
            m_state = _state;
            m_RewardList = _RewardList;
        }
    }
    ///按钮显示的状态枚举
    public enum EBtnState
    {
        /// <summary>
        /// Values run from 1 to 5; a cast value outside these has no branch in SetUIData and leaves
        /// the button visible with its previous sprite, caption and handler.
        /// </summary>
        EReceive = 1,   ///领取
        EGoto    = 2,   ///前往
        ERecharge = 3,  ///充值
        ENotFinish = 4, ///未达成
        EFinished = 5,  ///已领取
    }
    public UILabel text_title;
    public UILabel btn_Text;
    ///UI界面按钮引用
    public GameObject m_Button;
    /// <summary>
    /// Label shown in place of the button for the not-finished and finished states.
    /// </summary>
    public UILabel m_NotFinish;
    /// <summary>
    /// Set at the end of SetUIData and read by the click handlers; it is null until the first
    /// SetUIData call.
    /// </summary>
    private CElementStruct m_data;

    ///按钮点击之后进行的回调
    public delegate void delegateGoto(CElementStruct data);
    public delegate void delegateReceive(CElementStruct data);
    public delegate void delegateRecharge(uint id);
    /// <summary>
    /// Receives the pressed frame's object name, such as "5+2" for id 5 and reward type 2, and
    /// whether the press started (true) or ended (false).
    /// </summary>
    public delegate void delegateClick(string id, bool _b);
    /// <summary>
    /// The goto, receive and recharge delegates are called without a null check, so each must be
    /// set before its button state can be clicked; m_delegateClick may stay null.
    /// </summary>
    public delegateGoto m_delegateGoto;
    public delegateReceive m_delegateReceive;
    public delegateRecharge m_delegateRecharge;
    public delegateClick m_delegateClick;

    /// <summary>
    /// Slot lists are indexed in parallel by reward position. The capacity of 4 only reserves room,
    /// so the entries come from serialization, and each list needs at least as many entries as the
    /// longest reward list; m_Star starts as four null slots.
    /// </summary>
    public List<GameObject> m_ItemQuality = new List<GameObject>(4);
    public List<UISprite>   m_ItemIcon = new List<UISprite>(4);
    public List<UISprite> m_ItemBg = new List<UISprite>(4);
    public List<UISprite> m_ItemFlag = new List<UISprite>(4);
    public List<UILabel> m_ItemNum = new List<UILabel>(4);
    public List<UILabel> m_VipNum = new List<UILabel>(4);
    public UIStarLv[] m_Star = new UIStarLv[4];

    public void SetUIData(CElementStruct data)
    { 
        ///显示数据
        text_title.text = data.m_title;
        // The button area is reset to its default (button shown, status label hidden) before the
        // state switch, so a reused row does not keep a hidden button from its previous element.
        NGUITools.SetActive(m_Button, true);
        NGUITools.SetActive(m_NotFinish.gameObject, false);
        if (data.m_RewardList != null)
        {
			// Reward i is drawn into slot i; indexing a slot list past its size throws, so the
			// reward count must not exceed the slot count.
			for (int i = 0; i < data.m_RewardList.Count; i++)
			{
                m_Star[i].SetStarLvVisible(data.m_RewardList[i].m_itemstar);
                // VIP text is cleared for each drawn slot so that only the VIP branch below leaves
                // it non-empty.
                m_VipNum[i].text = string.Empty;
				// A type value matching no case leaves that slot's icon, count and frame as they
				// were, apart from the stars and the cleared VIP text.
				switch((ERewardType)data.m_RewardList[i].m_itemtype)
				{ 
				    case ERewardType.Item: ///道具
				   {
		                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
		                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
		                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
		                m_ItemQuality[i].SetActive(true);
		                // Item, Copper, PartnerExp, Diamond and VIP use a fixed quality digit
		                // instead of m_itemquality, e.g. "uibox_itemquality0" + 3 gives
		                // "uibox_itemquality03".
		                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + 3;
		                m_ItemFlag[i].gameObject.SetActive(false);
						// Assigning onPress with = replaces any handler from an earlier call, so
						// reusing the row does not stack handlers.
						m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
						// The frame name is an id and the reward type joined by "+", which
						// COnPress hands to m_delegateClick; for these fixed-id types the id is
						// the literal here, not m_itemid.
						m_ItemQuality[i].name = 109006 + "+" + data.m_RewardList[i].m_itemtype;
				    }break;
				    case ERewardType.Command: ///虎符
				    {
				    	// Command rewards branch on the flag: Normal shows the plain item icon,
				    	// Stone uses the monster atlas with a "piece3" overlay, and Fragment adds
				    	// a "piece" overlay; any other flag leaves icon and frame unchanged.
				    	switch (data.m_RewardList[i].m_flag)
				    	{ 
				            case UIBagItem.EItemFalgType.Normal:
			                {
			                    m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
			                    m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
			                    m_ItemQuality[i].SetActive(true);
			                    m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
			                    m_ItemFlag[i].gameObject.SetActive(false);
								m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
								m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
			                }break;
				            case UIBagItem.EItemFalgType.Stone:
			                {
			                    m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
			                    // An icon value of "12", for example, becomes the sprite "icon_12"
			                    // in Atlas_Monsters.
			                    m_ItemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
			                    m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
			                    m_ItemQuality[i].SetActive(true);
			                    m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
			                    m_ItemFlag[i].gameObject.SetActive(true);
			                    m_ItemFlag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemFlag[i].spriteName = "piece3";
								m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
								m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
			                }break;
				            case UIBagItem.EItemFalgType.Fragment:
			                {
			                    m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
			                    m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
			                    m_ItemQuality[i].SetActive(true);
			                    m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
			                    m_ItemFlag[i].gameObject.SetActive(true);
			                    m_ItemFlag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemFlag[i].spriteName = "piece";
			                    m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
			                    m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
				            }break;
				        }
                        // All three listed background types set the same "uibox_bg2" sprite; a
                        // value outside them leaves the background unchanged.
                        switch (data.m_RewardList[i].m_bg)
                        {
                            case UIBagItem.EItemBgType.Normal:
			                {
			                    m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemBg[i].spriteName = "uibox_bg2";
			                }break;
			                case UIBagItem.EItemBgType.Crystal:
			                {
			                    m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemBg[i].spriteName = "uibox_bg2";
			                }break;
			                case UIBagItem.EItemBgType.GodUtensil:
			                {
			                    m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemBg[i].spriteName = "uibox_bg2";
			                }break;
                        }
				    }break;
				    case ERewardType.Copper: ///铜钱
				    {
		                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
		                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
		                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
		                m_ItemQuality[i].SetActive(true);
		                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + 4;
		                m_ItemFlag[i].gameObject.SetActive(false);
						m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
						m_ItemQuality[i].name = 109017 + "+" + data.m_RewardList[i].m_itemtype;
				    }break;
				    // Partner rewards draw from Atlas_Monsters with the "icon_" prefix, like
				    // Stone-flagged commands, and take their frame from m_itemquality.
				    case ERewardType.Partner:
				    {
		                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Monsters");
		                m_ItemIcon[i].spriteName = "icon_" + data.m_RewardList[i].m_itemicon;
		                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
		                m_ItemQuality[i].SetActive(true);
		                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
		                m_ItemFlag[i].gameObject.SetActive(false);
						m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
						m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
				    }break;
				    case ERewardType.PartnerExp:///伙伴经验
				    {
		                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
		                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
		                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
		                m_ItemQuality[i].SetActive(true);
		                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + 5;
		                m_ItemFlag[i].gameObject.SetActive(false);
						m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
						m_ItemQuality[i].name = 109007 + "+" + data.m_RewardList[i].m_itemtype;
				    }break;
				    case ERewardType.Diamond:
				    {
		                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
		                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
		                m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
		                m_ItemQuality[i].SetActive(true);
		                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + 4;
		                m_ItemFlag[i].gameObject.SetActive(false);
						m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
						m_ItemQuality[i].name = 109013 + "+" + data.m_RewardList[i].m_itemtype;
				    }break;
				    case ERewardType.Soul:///魔魂
				    {
					    // Soul rewards have branches for the Normal and Fragment flags only; other
					    // flag values leave the icon and frame unchanged.
					    switch (data.m_RewardList[i].m_flag)
					    {
				            case UIBagItem.EItemFalgType.Normal:
			                {
			                    m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
			                    m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
			                    m_ItemQuality[i].SetActive(true);
			                    m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
			                    m_ItemFlag[i].gameObject.SetActive(false);
								m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
								m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
			                }break;
				            case UIBagItem.EItemFalgType.Fragment:
			                {
			                    m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
			                    m_ItemNum[i].text = data.m_RewardList[i].m_itemnum.ToString();
			                    m_ItemQuality[i].SetActive(true);
			                    m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + data.m_RewardList[i].m_itemquality;
			                    m_ItemFlag[i].gameObject.SetActive(true);
			                    m_ItemFlag[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemFlag[i].spriteName = "piece";
								m_ItemQuality[i].transform.GetComponent<UIEventListener>().onPress = COnPress;
								m_ItemQuality[i].name = data.m_RewardList[i].m_itemid.ToString() + "+" + data.m_RewardList[i].m_itemtype;
			                }break;
			            }
                        switch (data.m_RewardList[i].m_bg)
                        {
                            case UIBagItem.EItemBgType.Normal:
			                {
			                    m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemBg[i].spriteName = "uibox_bg2";
			                }break;
			                case UIBagItem.EItemBgType.Crystal:
			                {
			                    m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemBg[i].spriteName = "uibox_bg2";
			                }break;
			                case UIBagItem.EItemBgType.GodUtensil:
			                {
			                    m_ItemBg[i].atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
			                    m_ItemBg[i].spriteName = "uibox_bg2";
			                }break;
                        }
				    }break;
				    // The VIP icon comes from the "UIButton" atlas, the count label is blanked,
				    // and the amount appears in m_VipNum instead, e.g. m_itemnum 5 gives "VIP5";
				    // no press handler or frame name is set in this branch.
				    case ERewardType.VIP:
				    {
		                m_ItemIcon[i].atlas = UILogicHelper.GetAtlasByName("UIButton");
		                m_ItemIcon[i].spriteName = data.m_RewardList[i].m_itemicon;
		                m_ItemNum[i].text = string.Empty;
		                m_ItemQuality[i].SetActive(true);
		                m_ItemQuality[i].GetComponent<UISprite>().spriteName = "uibox_itemquality0" + 4;
		                m_ItemFlag[i].gameObject.SetActive(false);
		                m_VipNum[i].text = "VIP" + data.m_RewardList[i].m_itemnum.ToString();
				    }break;
				}
			}
        }
        // Goto, Receive and Recharge show the button with a sprite, a localized caption and a
        // handler; ENotFinish and EFinished hide it and show m_NotFinish with a localized status
        // instead.
        switch (data.m_state)
        {
            case EBtnState.EGoto:
                {
                    m_Button.GetComponent<UISprite>().spriteName = "uibtn3_normal";
                    btn_Text.text = LogicHelper.GetUIStringById("CARNIVAL_GOTO");
                    // The handler is replaced, not added, so the button fires only the handler for
                    // the latest state.
                    m_Button.GetComponent<UIEventListener>().onClick = Goto;
                }break;
            case EBtnState.ENotFinish:
                {
                    NGUITools.SetActive(m_Button, false);
                    NGUITools.SetActive(m_NotFinish.gameObject, true);
                    m_NotFinish.text = LogicHelper.GetUIStringById("UICARNIVAL_NODONE");
                }break;
            case EBtnState.EReceive:
                {
                    m_Button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                    btn_Text.text = LogicHelper.GetUIStringById("CARNIVAL_RECEIVE");
                    m_Button.GetComponent<UIEventListener>().onClick = Receive;
                }break;
            case EBtnState.ERecharge:
                {
                    m_Button.GetComponent<UISprite>().spriteName = "uibtn2_normal";
                    btn_Text.text = LogicHelper.GetUIStringById("CARNIVAL_RECHARGE"); 
                    m_Button.GetComponent<UIEventListener>().onClick = Recharge;
                }break;
            case EBtnState.EFinished:
                {
                    NGUITools.SetActive(m_Button, false);
                    NGUITools.SetActive(m_NotFinish.gameObject, true);
                    m_NotFinish.text = LogicHelper.GetUIStringById("UICARNIVAL_DONE");
                }break;
        }
        // Stored last, so the click handlers below read the element most recently shown.
        m_data = data;
    }
    /// <summary>
    /// Returns the element from the last SetUIData call, or null before any.
    /// </summary>
    public CElementStruct GetData()
    { 
        return m_data;
    }
    /// <summary>
    /// The button handlers ignore the clicked object and forward the stored element to the matching
    /// delegate.
    /// </summary>
    private void Goto(GameObject obj)
    { 
        m_delegateGoto(m_data);
    }
    private void Receive(GameObject obj)
    { 
        m_delegateReceive(m_data);
    }
    private void Recharge(GameObject obj)
    { 
        // Only the row's m_guid is reported, not the whole element.
        m_delegateRecharge(m_data.m_guid);
    }
    /// <summary>
    /// obj is the pressed reward frame, whose name SetUIData set; the call is skipped when no
    /// listener is assigned.
    /// </summary>
    private void COnPress(GameObject obj, bool isPressed)
    {
		if(m_delegateClick != null)
			m_delegateClick (obj.name, isPressed);
    }
}
