/*
 * Equipment slot widget. SetItemData picks a quality background and icon sprite and remembers the
 * item's uid and position, while ActiveEnhance toggles the enhance label and active effect
 * together with a flag. SetAttrChangeStr clones the m_Attr template once per ';'-separated
 * attribute under m_obj and sets bShowAttr. Update sees the flag and starts ShowAttr, which after
 * 0.2 seconds plays the next clone and sets the flag again. That hand-off between Update and the
 * coroutine reveals the lines one by one until _index reaches the clone count.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIGodUtensil : MonoBehaviour
{
    public class ItemData
    {
        public uint m_uid;              //装备ID
        public string m_itemname;       //装备名
        public uint m_iconid;           //装备图标ID
        public uint m_quality;          //装备品质
        public uint m_pos;              //装备位置

        public ItemData(uint _uid, string _itemname, uint _iconid, uint _quality, uint _pos)
        {
            m_uid = _uid;
            m_itemname = _itemname;
            m_iconid = _iconid;
            m_quality = _quality;
            m_pos = _pos;
        }
    }

    public delegate void delegatePlaySound();

    private bool m_bActive;
    public UISprite m_ItemBG;	//物品背景，颜色标识
    public UISprite m_Item;		//装备物品ICON
    public UISprite m_enhance;  // 强化字样，强化时需要设置
    public GameObject m_GodUtensilUpGradeEffect;
    public GameObject m_GodUtensilUpGradeActiveEffect;
    //物品uid
    private uint m_ItemID;
    //物品位置
    private uint m_pos;
    //属性变化obj
    public GameObject m_Attr;
    public GameObject m_obj;
    //对象列表
    private List<GameObject> m_clones = new List<GameObject>();
    //当前索引
    private int _index;
    //是否执行
    private bool bShowAttr = false;

    public delegatePlaySound m_delegatePlaySound;

    void Awake()
    {
        //切换界面清除
        CleanClones();
        //属性显示
        if (m_Attr != null)
        {
            // The template's tween is put in group 1 and played backward at startup; ShowAttr uses
            // the same group when replaying each clone forward.
            m_Attr.GetComponent<UITweener>().tweenGroup = 1;
            m_Attr.GetComponent<UITweener>().Play(false);
        }
    }

    public void SetItemData(ItemData _data, bool bEnhance = false)
    {
        // Text between the first '+' and any second '+' is appended to the background sprite name.
        // With quality 2, the name "Blade+3" gives "uibox_sqquality02_3", while a name without '+'
        // gives "uibox_sqquality02".
        string[] nameParts = _data.m_itemname.Split('+');
        if (nameParts.Length > 1)
        {
            m_ItemBG.spriteName = "uibox_sqquality0" + _data.m_quality.ToString() + "_" + nameParts[1];
        }
        else
        {
            m_ItemBG.spriteName = "uibox_sqquality0" + _data.m_quality.ToString();
        }
        m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
        m_Item.spriteName = _data.m_iconid.ToString();

        m_ItemID = _data.m_uid;
        m_pos = _data.m_pos;
    }
    public void SetItemIcon(uint iconID)
    {
        m_Item.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
        m_Item.spriteName = iconID.ToString();
    }

    //设置强化文字
    public void SetEnhanceText(bool _b)
    {
        NGUITools.SetActive(m_enhance.gameObject, _b);
    }

    public uint GetGuid()
    {
        return m_ItemID;
    }

    public uint GetPos()
    {
        return m_pos;
    }

    public void ActiveEnhance(bool bAct)
    {
        SetEnhanceText(bAct);
        SetUpGradeEffectActive(bAct);
        m_bActive = bAct;
    }
    public bool IsActivedEnhance()
    {
        return m_bActive;
    }

    public void SetUpGradeEffectActive(bool _b)
    {
        NGUITools.SetActive(m_GodUtensilUpGradeActiveEffect, _b);
    }

    public void ShowUpGradeEffect()
    {
        // Turning the effect off and on again restarts it even when it is already active.
        NGUITools.SetActive(m_GodUtensilUpGradeEffect, false);
        NGUITools.SetActive(m_GodUtensilUpGradeEffect, true);
    }

    public void SetAttrChangeStr(string str)
    {
        // Earlier clones are destroyed first, so each call replaces the previous lines. An empty
        // string still yields one clone with empty text.
        CleanClones();
        string[] attrlist = str.Split(';');
        for (int i = 0; i < attrlist.Length; i++)
        {
            GameObject go = Instantiate(m_Attr) as GameObject;
            go.transform.parent = m_obj.transform;
            go.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // All clones start at the same local point (0, -50); ShowAttr later resets and plays
            // each clone's own TweenPosition.
            go.transform.localPosition = new Vector3(0, -50, 0);
            go.GetComponent<UILabel>().text = attrlist[i];
            m_clones.Add(go);
        }

        if (m_clones != null && m_clones.Count > 0)
        {
            // A reveal still waiting from an earlier call stops, so one chain runs.
            StopCoroutine("ShowAttr");
            _index = 0;
            bShowAttr = true;
        }
    }

    //清除多余的
    private void CleanClones()
    {
        if (m_clones != null && m_clones.Count > 0)
        {
            foreach (GameObject go in m_clones)
            {
                Destroy(go);
            }
            m_clones.Clear();
        }
    }
    IEnumerator ShowAttr()
    {
        yield return new WaitForSeconds(0.2f);

        // Setting bShowAttr again makes Update start the next step, so lines appear 0.2 seconds
        // apart; the chain stops once every clone has been shown.
        if (_index < m_clones.Count)
        {
            m_clones[_index].GetComponent<UITweener>().tweenGroup = 1;
            m_clones[_index].GetComponent<UITweener>().ResetToBeginning();
            m_clones[_index].GetComponent<TweenPosition>().ResetToBeginning();
            m_clones[_index].GetComponent<TweenAlpha>().ResetToBeginning();
            m_clones[_index].GetComponent<UITweener>().Play(true);
            NGUITools.SetActive(m_clones[_index], true);
            _index++;
            bShowAttr = true;
        }
        else
        {
            bShowAttr = false;
        }
    }
    void Start()
    {
    }
    void Update()
    {
        if (bShowAttr)
        {
            bShowAttr = false;
            StartCoroutine("ShowAttr");
        }
    }
}
