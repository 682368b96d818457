/*
 * Shows the detail tip for one item. SetUIData fills the icon, quality frame, name, attribute and
 * description texts and the owned count, checks equip eligibility for materials and sets the flag
 * sprite. It then stores the item's Guid and define ID and lays out the buttons for the requested
 * UIState. Init must run first, since it wires the merge, OK and close buttons and sets the
 * position and button labels. The owner supplies behaviour through public delegates for
 * eligibility, sub-material lookup, closing, and an extra hook that runs when the merge panel
 * expands.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIMaterialTip : MonoBehaviour
{
    /// <summary>
    /// Holds the full data for one tip. SetUIData keeps m_uid and m_defineid for GetGuid and
    /// GetDefineID, and the remaining fields are only displayed.
    /// </summary>
    public class ItemData
    {
        public Guid m_uid;
        public uint m_defineid;
        public string m_itemname;
        public string m_Attr;
        public string m_Desc;
        public uint m_iconid;
        public uint m_quality;
        public uint m_requireLv;
        public uint m_possessNum;

        public ItemData(Guid _uid, uint _defineid, string _itemname, string _Attr, string _Desc, uint _iconid, uint _quality, uint _requireLv, uint _possessNum)
        {
            m_uid = _uid;
            m_defineid = _defineid;
            m_itemname = _itemname;
            m_Attr = _Attr;
            m_Desc = _Desc;
            m_iconid = _iconid;
            m_quality = _quality;
            m_requireLv = _requireLv;
            m_possessNum = _possessNum;
        }
    }

    public enum UIState
    {
        OK = 0,
        CanEquip = 1,
        CanNotEquip = 2,
        Merge = 3,
		GodUtensilTip = 4,
    }

	public enum ItemType
	{
		Material = 0,
		Totem = 1,
        Sculptine = 2,
	}

    /// <summary>
    /// Called in the Merge layout with the item's define ID. Only whether the returned list is
    /// empty is used, to choose the merge button's caption.
    /// </summary>
    public delegate List<uint> delegateGetSubMaterial(uint defineid);
    public delegateGetSubMaterial m_delegateGetSubMaterial;

    /// <summary>
    /// Consulted only for Material items, to decide whether the level requirement is shown and in
    /// which colour.
    /// </summary>
    public delegate bool delegateCanEquip(uint defineid);
    public delegateCanEquip m_delegateCanEquip;
	public delegate void delegateClose();
	public delegateClose m_delegateClose;

    public delegate void delegateExFuc();
    public delegateExFuc m_delegateExFuc;

    public UISprite m_Quality;
    public UISprite m_Item;
    public UILabel m_Attr;
    public UILabel m_Desc;
    public UILabel m_ItemName;
    public UILabel m_Lv;
    public UILabel m_Num;
    public UILabel m_BtnText;

    public UISprite m_iconBG;
    public UIButton m_replace;
    public UIButton m_strong;

    public GameObject m_ex;
    public GameObject m_lvupEffect;
    public GameObject m_Txt_effect;

    public GameObject m_BtnMergeFormular;
    public GameObject m_BtnEquip;
    public GameObject m_BtnOK;
    public GameObject m_BtnClose;

    public GameObject m_AttrBg;
    public GameObject m_possess;

    bool m_bExpand;

    public GameObject m_MergeFormular;

    Guid m_guid;
    uint m_defineid;

    string m_strDesc;
    string m_strAttr;

    public ItemType m_itemType;

	public UISprite m_Flag;
    public UILabel m_btnDis;
    public UILabel m_btnStrong;
	// Use this for initialization
	void Awake()
    {
	}

    /// <summary>
    /// Must be called before the tip is used. The OK and Close handlers call m_delegateClose
    /// without a null check, so that delegate must be set before either button is clicked. The
    /// equip button only gets a listener component here, with no click handler.
    /// </summary>
    public void Init()
    {
        #region 
        if (m_BtnMergeFormular.GetComponent<UIEventListener>() == null)
            m_BtnMergeFormular.AddComponent<UIEventListener>();

        m_BtnMergeFormular.GetComponent<UIEventListener>().onClick = Expand;
        if (m_BtnEquip.GetComponent<UIEventListener>() == null)
            m_BtnEquip.AddComponent<UIEventListener>();

        if (m_BtnOK.GetComponent<UIEventListener>() == null)
            m_BtnOK.AddComponent<UIEventListener>();

        m_BtnOK.GetComponent<UIEventListener>().onClick = (obj) =>
        {
            m_delegateClose.Invoke();
        };

        if (m_BtnClose.GetComponent<UIEventListener>() == null)
            m_BtnClose.AddComponent<UIEventListener>();

        m_BtnClose.GetComponent<UIEventListener>().onClick = (obj) =>
        {
            m_delegateClose();
        };

        #endregion

        // The tweener on this object is disabled, so the tip does not animate until something
        // re-enables it.
        GetComponent<UITweener>().enabled = false;

        SetButtonEnable(m_BtnEquip, true);
        // This is the default tip placement; Expand later moves the panel to (-255, 0, 0).
        SetTipPos(0.0f, -36.0f, 0.0f);

        m_btnDis.text = LogicHelper.GetUIStringById("ROLEATTRIBUTE_DIS");
        m_btnStrong.text = LogicHelper.GetUIStringById("ROLEATTRIBUTE_STRONG");
    }

    /// <summary>
    /// Every state sets all four of the possess row, OK, merge and equip objects, so each call
    /// fully replaces the previous layout. CanEquip and CanNotEquip both show the equip button and
    /// differ only in whether it is enabled.
    /// </summary>
    void AdjustUI(UIState eState)
    {
        switch (eState)
        {
			case UIState.GodUtensilTip:
				NGUITools.SetActive (m_possess, false);
				NGUITools.SetActive (m_BtnOK, true);
				NGUITools.SetActive (m_BtnMergeFormular, false);
				NGUITools.SetActive (m_BtnEquip, false);
				break;
            case UIState.OK:
                NGUITools.SetActive(m_possess, true);
                NGUITools.SetActive(m_BtnOK, true);
                NGUITools.SetActive(m_BtnMergeFormular, false);
                NGUITools.SetActive(m_BtnEquip, false);
                break;

            case UIState.CanEquip:
                NGUITools.SetActive(m_possess, true);
                NGUITools.SetActive(m_BtnOK, false);
                NGUITools.SetActive(m_BtnMergeFormular, false);
                NGUITools.SetActive(m_BtnEquip, true);
                SetButtonEnable(m_BtnEquip, true);
                break;

            case UIState.CanNotEquip:
                NGUITools.SetActive(m_possess, true);
                NGUITools.SetActive(m_BtnOK, false);
                NGUITools.SetActive(m_BtnMergeFormular, false);
                NGUITools.SetActive(m_BtnEquip, true);
                SetButtonEnable(m_BtnEquip, false);
                break;

            case UIState.Merge:
                NGUITools.SetActive(m_possess, true);
                NGUITools.SetActive(m_BtnOK, false);
                NGUITools.SetActive(m_BtnMergeFormular, true);
                NGUITools.SetActive(m_BtnEquip, false);
                Debug.Log("m_delegateGetSubMaterial == null?" + (m_delegateGetSubMaterial == null));
                // This reads m_defineid, so SetUIData must store the define ID before calling
                // here. m_delegateGetSubMaterial must be set, because it is invoked directly. An
                // empty list selects one caption key and any other list selects the other.
                if (m_delegateGetSubMaterial(m_defineid).Count == 0)
                {
                    m_BtnMergeFormular.transform.Find("Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("HUOQUTUJING");
                }
                else
                {
                    m_BtnMergeFormular.transform.Find("Label").GetComponent<UILabel>().text = LogicHelper.GetUIStringById("HECHENGGONGSHI");
                }
                break;
        }
    }

    void Close(GameObject obj)
    {
        m_delegateClose();
    }


    /// <summary>
    /// Handles clicks on the merge button. The equip button is disabled and the layout switches to
    /// CanNotEquip, which hides the merge button and shows the disabled equip button. The panel
    /// then slides to x = -255, and the extra hook runs if one is set.
    /// </summary>
    private void Expand(GameObject Obj)
    {
        Debug.Log("expand");
        SetButtonEnable(m_BtnEquip, false);// 替换按钮不可用
        AdjustUI(UIState.CanNotEquip);
        SetTipPos(-255.0f, 0.0f, 0.0f);
		if (m_delegateExFuc != null) {
			m_delegateExFuc();		
		}
    }

    public void SetButtonEnable(GameObject _btnObj, bool bSet)
    {
        _btnObj.GetComponent<UIButton>().isEnabled = bSet;
    }

    void SetRequireLv(uint lv, Color color)
    {
        m_Lv.text = LogicHelper.GetUIStringById("NEED_PLAYER_LVL") + lv;
        m_Lv.color = color;
    }

    void SetPossessNum(uint num)
    {
        if (null == m_Num)
            m_Num = transform.Find("Container/Sprite/possess/num").GetComponent<UILabel>();

        // The "%d" token in the localized text is replaced by the count wrapped in NGUI colour
        // tags, so a count of 4 is inserted as "[ffb42e]4[-]".
        m_Num.text = LogicHelper.GetUIStringById( "UIMSSHOP_HAS").Replace("%d", "[ffb42e]" + num + "[-]");
    }
    /// <summary>
    /// _itemType picks the frame style, but the switch below reads the m_itemType field instead of
    /// this argument. The two values are set independently.
    /// </summary>
    public void SetUIData(ItemData _data, UIState eState, uint _itemType, UIBagItem.EItemFalgType _flagType = UIBagItem.EItemFalgType.Normal)
    {
        if (_itemType == 1 || _itemType == 2)
        {
            // For types 1 and 2, the text after the first '+' in the name (up to any next '+')
            // becomes a frame suffix. The name "Ring+2" with quality 4 gives
            // "uibox_sqquality04_2", and a name without '+' gives "uibox_sqquality04". This branch
            // leaves the icon atlas unchanged.
            string[] nameParts = _data.m_itemname.Split('+');
            if (nameParts.Length > 1)
                m_Quality.spriteName = "uibox_sqquality0" + _data.m_quality + "_" + nameParts[1];
            else
                m_Quality.spriteName = "uibox_sqquality0" + _data.m_quality;

            m_Item.spriteName = string.Empty + _data.m_iconid;
        }
        else if (_itemType == 7)
        {
            m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality;
            m_Item.atlas = UILogicHelper.GetAtlasByName( "Atlas_Items"); ;
            m_Item.spriteName = string.Empty + _data.m_iconid;
        }
        else
        {
            m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality;
            m_Item.spriteName = string.Empty + _data.m_iconid;
        }

        SetItemNameText(_data.m_itemname, _data.m_quality);
        SetAttrText(_data.m_Attr);
        SetDescText(_data.m_Desc);
        SetPossessNum(_data.m_possessNum);

        switch (m_itemType)
        {
            case ItemType.Material:
                m_Item.atlas =  UILogicHelper.GetAtlasByName( "Atlas_Items");
                // If m_delegateCanEquip approves, the level label is hidden but still filled in
                // green; otherwise it is shown in red. The atlas is also reset here for materials,
                // overriding whatever atlas the branch above left.
                if (m_delegateCanEquip(_data.m_defineid))
                {
                    Debug.Log("can euqip");
                    NGUITools.SetActive(m_Lv.gameObject, false);
                    SetRequireLv(_data.m_requireLv, Color.green);
                }
                else
                {
                    Debug.Log("can not euqip");
                    NGUITools.SetActive(m_Lv.gameObject, true);
                    SetRequireLv(_data.m_requireLv, Color.red);
                }
                break;
            case ItemType.Totem:
                break;
            case ItemType.Sculptine:
                break;
            default:
                break;
        }

        // Normal uses sprite "0" here, while Stone and Fragment pick their piece sprites. Other
        // flag types leave the sprite unchanged, and m_Flag may be unassigned.
        switch (_flagType)
        {
            case (UIBagItem.EItemFalgType.Normal):
                {
                    if (null != m_Flag)
                        m_Flag.spriteName = "0";

                    break;
                }
            case (UIBagItem.EItemFalgType.Stone):
                {
                    if (null != m_Flag)
                        m_Flag.spriteName = "piece3";
                    break;
                }
            case (UIBagItem.EItemFalgType.Fragment):
                {
                    
                    if(null != m_Flag)
                        m_Flag.spriteName = "piece";

                    break;
                }
        }

        // These are stored before AdjustUI because its Merge case looks up sub-materials by
        // m_defineid.
        m_guid = _data.m_uid;
        m_defineid = _data.m_defineid;

        AdjustUI(eState);
    }

    /// <summary>
    /// Refreshes only the visual fields for a totem, using the plain icon background. The buttons,
    /// flag, stored IDs and owned count are left as they were.
    /// </summary>
    public void update_totemui(ItemData _data)
    {
        m_Quality.spriteName = "uibox_itemquality0" + _data.m_quality;
        m_iconBG.spriteName = "uibox_bg2";
        m_Item.atlas = UILogicHelper.GetAtlasByName( "Atlas_Items");
        m_Item.spriteName = string.Empty + _data.m_iconid;
        SetItemNameText(_data.m_itemname, _data.m_quality);
        SetAttrText(_data.m_Attr);
        SetDescText(_data.m_Desc);
    }

    public void SetItemNameText(string str, uint color)
    {
        m_ItemName.text = str;
        m_ItemName.color =  UILogicHelper.GetQualityColor( color, false);
    }

    public void SetAttrText(string str)
    {
        m_Attr.text = str;

        // An empty attribute text hides its background and moves the description to where that
        // background sits. A later non-empty call does not reactivate the background here.
        if (str == string.Empty)
        {
            NGUITools.SetActive(m_AttrBg, false);
            m_Desc.transform.localPosition = m_AttrBg.transform.localPosition;
        }

        // Scrolling by -1 and then +1 gives a zero net delta while making the scroll view process
        // a scroll after the text changes. The path "Container/Sprite/Scroll View" must exist.
        transform.Find("Container/Sprite/Scroll View").GetComponent<UIScrollView>().Scroll(-1);
        transform.Find("Container/Sprite/Scroll View").GetComponent<UIScrollView>().Scroll(1);
    }

    public void SetDescText(string str)
    {
        m_Desc.text = str;
    }

    public void SetTipPos(float x, float y, float z)
    {
        transform.Find("Container/Sprite").localPosition = new Vector3(x, y, z);
    }

    public Guid GetGuid()
    {
        return m_guid;
    }

    public uint GetDefineID()
    {
        return m_defineid;
    }

    /// <summary>
    /// Each ';'-separated part gets its own clone of the text template under the same parent, with
    /// its scale reset to 1 after reparenting. Each clone fades and moves forward, is destroyed
    /// after 1.1 s, and the next part starts 0.3 s later. "Atk+5;Def+3" yields two labels 0.3 s
    /// apart, and an empty string still yields one empty label.
    /// </summary>
    IEnumerator Playtxt_effect(string _str)
    {
        string[] attr = _str.Split(';');
        for (int i = 0;i < attr.Length;i++)
        {
            GameObject clone = (GameObject)GameObject.Instantiate(m_Txt_effect);
            clone.transform.parent = m_Txt_effect.transform.parent;
            clone.transform.localScale = new Vector3(1, 1, 1);
            clone.GetComponent<UILabel>().text = attr[i];
            clone.GetComponent<TweenAlpha>().PlayForward();
            clone.GetComponent<TweenPosition>().PlayForward();
            GameObject.Destroy(clone, 1.1f);
            yield return new WaitForSeconds(0.3f);
        }
    }

    public void SetAttrChangeStr(string str)
    {
        StartCoroutine(Playtxt_effect(str));
    }
    void RunDelegate()
    {
        if(m_delegateExFuc != null)
        {
            m_delegateExFuc();
        }
    }
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
