/*
 * Drives a character panel. OnShow takes an argument array of callbacks from its caller, binds
 * them to the four tab toggles and to the close, one-key and auto-level buttons, and keeps the
 * data delegates for later use. Setter methods push name, level, experience and battle-force text
 * into labels. The experience sub-panel is opened by ShowExpPanel and updated by
 * RefreshExpPanelData, which either sets level and progress at once or hands a list of level steps
 * to the AddExpData coroutine to count the bar up. It is closed by clicking its mask, which tweens
 * it away before CloseExp hides and resets it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;

/// <summary>
/// 伙伴面板
/// </summary>
public class UICharPanel : UIMaster
{
    //法宝名称
    public UILabel[] m_GodUtensil;
    //武将名称
    public UILabel m_CharName;
    //等级
    public UILabel m_Lv;
    //经验
    public UILabel m_Exp;
    //战斗力
    public UILabel m_BattleForce;
    //荣耀值
    public UILabel m_Honer;
    //徽章技能
    public UILabel m_badgeSkill;
    //军阶
    public UILabel m_rank;
    //观名
    public UILabel m_labBtnGongMing;
    //职称
    public UILabel m_title;
    //战斗力
    public UILabel m_ZDL;
    //战魂
    public UILabel m_textzhanhun;
    //观名按钮
    public UIEventListener m_btnGongMIng;
    //关闭
    public UIButton m_btnClose;
    //我的伙伴，不在战斗位置上的
    public LoopScrollView_ZX m_loopPartnerList;
    //我的伙伴，目前在战斗位置上的
    public LoopScrollView_ZX m_loopNoPartnerList;
    //中间显示头像的UIGrid
    public UIGrid m_GridPartnerList;
    //另外一个UIGrid
    public UIGrid m_GridNoPartnerList;
    public UILabel m_labRoleName;
    public UILabel m_labRoleLevel;
    //设置头像
    public UITexture m_textureRoleHead;
    public UIEventListener m_btnRole;
    public UISprite m_sprRoleSelected;
    public GameObject m_objPartnerList;
    public GameObject m_objNoPartnerList;

    public UIEventListener m_btnSelectPartnerList;
    public UIEventListener m_btnSelectNoPartnerList;

    // 刷新数据
    public delegateResetData m_delegateResetData;
    public delegateGetBadgeSkillName m_delegateGetBadgeSkillName;
    public delegateShowCharHandbook m_delegateShowCharHandbook;
    public delegatePlayChange m_delegatePlayChange;
    public delegateGuide m_delegateGuide;

    /// <summary>
    /// Kept from OnShow; OnStart only tests it for null.
    /// </summary>
    private object[] m_args;

    //装备界面组件
    public UIPartnerEquip m_equipPanel;
    //武将界面组件
    public UICharacterComponent m_characterPanel;
    //技能组件
    public UISkillComponent m_characterSkill;
    public UITotemComponent m_totemComponent;

    //属性组件
    public RoleAttributeComponent m_roleAttribute;

    //换装界面
    public GameObject m_EquipBg;

    public UITexture m_textureBg;

    /// <summary>
    /// One step of an animated level-up. AddExpData shows m_CurLv, then advances m_CurExp toward
    /// m_AddExp, passing m_NextExp as the bar's required amount and m_Str as its text; m_Str
    /// defaults to "MAX".
    /// </summary>
    public class LevelUpExpChangeData
    {
        public int m_CurExp;
        public int m_NextExp;
        public int m_AddExp;
        public int m_CurLv;
        public string m_Str;
        public LevelUpExpChangeData(int _curExp, int _nextExp, int _AddExp, int _curLv, string _Str="MAX")
        {
            m_CurExp = _curExp;
            m_NextExp = _nextExp;
            m_CurLv = _curLv;
            m_Str = _Str;
            m_AddExp = _AddExp;
        }
        
    }
    /// <summary>
    /// Steps being animated. ShowExpAddEffect sets it and AddExpData reads it, and that loop writes
    /// m_CurExp back into these same entries, so the caller's objects change.
    /// </summary>
    private List<LevelUpExpChangeData> m_LevelUpList;
    // 经验界面
    public GameObject m_ExpPanel;
    // 快速升级按钮
    public UIButton m_btnOneKey;
    // 自动升级按钮
    public UIButton m_btnAutoKey;
    public UILabel m_ExpLv;
    public GameObject m_ExpProgress;
    public UIBagItem[] m_ExpItems;
    public UILabel m_roleName;

    public GameObject m_expMask;

    //动画
    public UIToggle[] m_toggle = new UIToggle[4];

    //是否显示界面  暂时只在切换武将的时候用
    private bool b_show = true;

    protected override void OnAwake()
    {
        
    }

    /// <summary>
    /// The first argument must be a UIMaster.CloseCallback; it is invoked with false, and any other
    /// arguments are ignored.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((UIMaster.CloseCallback)_args[0])(false);
    }

    protected override void OnShow(params object[] _args)
    {   
        // Fixed argument layout: 0–3 are toggle click handlers, 4 is the close callback, 9–11 are
        // the reset, badge-skill-name and handbook delegates, and 13 and 14 are the one-key and
        // auto-level callbacks; 5–8 and 12 are not read here. Each slot is cast directly, so a
        // wrong type throws InvalidCastException and a short array throws
        // IndexOutOfRangeException.
        m_args = _args;
        m_toggle[0].transform.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];
        m_toggle[1].transform.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[1];
        m_toggle[2].transform.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[2];
        m_toggle[3].transform.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[3];
        EventDelegate.Add(m_btnClose.onClick, (EventDelegate.Callback)_args[4]);

        // 刷新数据
        m_delegateResetData = (delegateResetData)_args[9];
        m_delegateGetBadgeSkillName = (delegateGetBadgeSkillName)_args[10];
        m_delegateShowCharHandbook = (delegateShowCharHandbook)_args[11];
        //升级
        EventDelegate.Add(m_btnOneKey.onClick, (EventDelegate.Callback)_args[13]);
        EventDelegate.Add(m_btnAutoKey.onClick, (EventDelegate.Callback)_args[14]);

        // Clicking the m_expMask object is what closes the experience panel, through
        // CloseExpPanel.
        m_expMask.GetComponent<UIEventListener>().onClick = CloseExpPanel;
    }

    /// <summary>
    /// Re-activates all four tab toggles. The work happens as soon as StartCoroutine calls it; the
    /// single yield only ends the coroutine a frame later.
    /// </summary>
    IEnumerator ResetToggles()
    {
        foreach (UIToggle toggle in m_toggle)
        {
            NGUITools.SetActive(toggle.gameObject, true);
        }

        Debug.Log("reset Toggle!");

        yield return true;
    }

    protected override void OnReShow()
    {
        
    }

    protected override void OnBeginDestroy()
    {
        
    }

    protected override void OnUpdate()
    {
        if (b_show)
        {
        }
        
    }

    /// <summary>
    /// Runs after OnShow: the toggles are re-enabled at once, then after 0.3 seconds
    /// m_delegateGuide is called without a null check, so it must be assigned by then.
    /// </summary>
    protected override IEnumerator OnStart()
    {
        if (m_args != null)
        {
        }
        

        StartCoroutine(ResetToggles());

        yield return new WaitForSeconds(0.3f);
        
        m_delegateGuide();
    }
    /// <summary>
    /// Invokes the handbook delegate stored from argument 11; being a coroutine, it runs only
    /// through StartCoroutine.
    /// </summary>
    IEnumerator showChar()
    {
        m_delegateShowCharHandbook();

        yield return true;
    }

    //>>>>>>>>>>>>>武将界面<<<<<<<<<<<<<<<
    //武将名称
    //由武将名字设置为法宝名字
    public void SetCharName(string str, uint color)
    {
        // Skipped silently when the label is unassigned. The colour comes from
        // UILogicHelper.GetQualityColor with true as its second argument, where the god-utensil
        // setters below pass false.
        if (m_CharName != null)
        {
            m_CharName.text = str;
            m_CharName.color = UILogicHelper.GetQualityColor(color, true);
        }
    }
    //武将名称
    //由武将姓设置为法宝名字
    public void SetGodUtensil1Name(string str, uint color)
    {
        // Only the element is null-checked, so m_GodUtensil must exist with at least one entry
        // here and two for SetGodUtensil2Name.
        if (m_GodUtensil[0] != null)
        {
            m_GodUtensil[0].text = str;
            m_GodUtensil[0].color = UILogicHelper.GetQualityColor(color, false);
        }
    }
    //武将名称
    //由武将名字设置为法宝名字
    public void SetGodUtensil2Name(string str, uint color)
    {
        if (m_GodUtensil[1] != null)
        {
            m_GodUtensil[1].text = str;
            m_GodUtensil[1].color = UILogicHelper.GetQualityColor(color, false);
        }
    }
    //等级
    public void SetLv(string lv)
    {
        if (m_Lv != null)
        {
            // The label is activated before it is written, so calling any of these setters also
            // reveals its label.
            NGUITools.SetActive(m_Lv.gameObject, true);
            m_Lv.text = lv;
        }
    }
    //经验
    public void SetExp(string nowExp, string nextExp)
    {
        if (m_Exp != null)
        {
            NGUITools.SetActive(m_Exp.gameObject, true);
            // Shown as now/next: "150" and "300" give "150/300".
            m_Exp.text = nowExp + "/" + nextExp;
        }
    }
    //战斗力
    public void SetBattleForce(string force)
    {
        if (m_BattleForce != null)
        {
            NGUITools.SetActive(m_BattleForce.gameObject, true);
            m_BattleForce.text = force;
        }
    }
    //<<<<<<<<<<<<<武将界面>>>>>>>>>>>>




    #region 经验相关
    public delegate string delegateGetBadgeSkillName();
    //reset一下数据
    public delegate void delegateResetData();
    //改变角色
    public delegate void delegatePlayChange();
    public delegate void delegateShowCharHandbook();
    public delegate void delegateGuide();
    // 显示经验面板

    public void ShowExpPanel(List<UIBagItem.ItemData> expDatas, int roleLv, string roleName, uint possnum, int require, string _str="")
    {
        // Stops any close tween still running on the panel, so it cannot keep moving or shrinking
        // the panel after it is shown again.
        if (m_ExpPanel.GetComponent<TweenPosition>() != null)
        {
            m_ExpPanel.GetComponent<TweenPosition>().enabled = false;
        }
        if (m_ExpPanel.GetComponent<TweenScale>() != null)
        {
            m_ExpPanel.GetComponent<TweenScale>().enabled = false;
        }
        // No level-up list is passed, so opening the panel always sets level and progress directly
        // instead of animating.
        RefreshExpPanelData(expDatas, roleLv, roleName, possnum, require, _str, null);
        NGUITools.SetActive(m_ExpPanel, true);
    }
    //刷新经验面板的数据
    public void RefreshExpPanelData(List<UIBagItem.ItemData> expDatas, int roleLv, string roleName, uint possnum, int require, string _str = "", List<LevelUpExpChangeData> _LevelUpList = null)
    {
        m_roleName.text = roleName;
        // Items are assigned by index. Data beyond m_ExpItems.Length is dropped, and slots past
        // expDatas.Count keep whatever they showed before.
        for (int i = 0; i < expDatas.Count; i++ )
        {
            if(m_ExpItems.Length < i+1)
            {
                break;
            }
            m_ExpItems[i].SetItemData(expDatas[i]);
        }
        // With a level-up list, the roleLv, possnum, require and _str arguments go unused; the
        // animation takes its values from the list.
        if (_LevelUpList == null)
        {
            SetLv(roleLv);
            SetExpProgress(possnum, require, _str);
        }
        else
        { 
            //播放连续升级的经验面板特效变化 
            ShowExpAddEffect(_LevelUpList);
        }
    }
    private void SetExpProgress(uint possnum, int require, string _str="")
    { 
        // m_ExpProgress must carry a UIRankProgress, because only the GameObject reference is
        // null-checked.
        if(m_ExpProgress != null)
        {
            m_ExpProgress.GetComponent<UIRankProgress>().SetProgress(possnum, require, _str);
        }
    }

    // 关闭经验面板
    private void CloseExpPanel(GameObject obj)
    {        
        // Both tweens run for 0.2 seconds: the panel slides to (220, -280) while its scale goes to
        // zero.
        TweenPosition.Begin(m_ExpPanel, 0.2f, new Vector3(220, -280, 0));
        // CloseExp is hooked to onFinished only when TweenScale.Begin has to create the component.
        // When one already exists, it is restarted without adding the hook here; both branches
        // start the same scale tween.
        if(m_ExpPanel.GetComponent<TweenScale>() != null)
        {
            TweenScale.Begin(m_ExpPanel, 0.2f, new Vector3(0.0f, 0.0f, 0));
        }
        else
        {
            TweenScale.Begin(m_ExpPanel, 0.2f, new Vector3(0.0f, 0.0f, 0));
            EventDelegate.Add(m_ExpPanel.GetComponent<TweenScale>().onFinished, CloseExp);
        }
    }
    private void CloseExp()
    {
        // Restores the origin position and unit scale that the close tweens changed, so the next
        // ShowExpPanel shows the panel at full size in place.
        m_ExpPanel.transform.localPosition = new Vector3(0, 0, 0);
        m_ExpPanel.transform.localScale = new Vector3(1, 1, 1);
        NGUITools.SetActive(m_ExpPanel, false);
    }
    //显示经验面板的经验增加和人物升级
    private void ShowExpAddEffect(List<LevelUpExpChangeData> _LevelUpList)
    {
        m_LevelUpList = _LevelUpList;
        // Started by name, so StopCoroutine by name stops an earlier run first.
        StopCoroutine("AddExpData");
        StartCoroutine("AddExpData");
    }
    //经验面板的等级数值要显示不同的
    private void SetLv(int lv)
    {
        // Unlike SetLv(string), which fills m_Lv in the character view, this writes the experience
        // panel's level label with a localized prefix looked up by the "CAHRPANEL_LVL" key.
        m_ExpLv.text = LogicHelper.GetUIStringById("CAHRPANEL_LVL") + lv.ToString();
    }
    IEnumerator AddExpData()
    {
        Debug.Log("m_LevelUpList.Count = " + m_LevelUpList.Count);
        // Lists of 100 or more entries are not animated at all, and an empty list does nothing.
        if (m_LevelUpList.Count < 100)
        {
            foreach (LevelUpExpChangeData data in m_LevelUpList)
            {
                SetLv(data.m_CurLv);
                // A required amount of -1 or a zero target shows a static bar and breaks out of
                // the whole loop, so later entries are not processed.
                if (data.m_NextExp == -1 || data.m_AddExp == 0)
                {
                    SetExpProgress((uint)data.m_CurExp, data.m_NextExp, data.m_Str);
                    break;
                }
                // Counts m_CurExp up to m_AddExp in steps sized by the remaining gap: 11 while the
                // gap is up to 100, 111 up to 1000, and so on, clamped at the target. From 0
                // toward 250 the bar shows 111, 222, 233, 244, then 250. An entry that starts at
                // or above its target only updates the level label.
                while (data.m_CurExp < data.m_AddExp)
                {
                    int expGap = data.m_AddExp - data.m_CurExp;
                    if (expGap <= 100)
                    {
                        data.m_CurExp += 11;
                    }
                    else if (expGap <= 1000)
                    {
                       
                        data.m_CurExp += 111;
                    }
                    else if (expGap <= 10000)
                    {
                       
                        data.m_CurExp += 1111;
                    }
                    else if (expGap <= 100000)
                    {
                        data.m_CurExp += 11111;
                    }
                    else
                    {
                        data.m_CurExp += 111111;
                    }
                    if (data.m_CurExp > data.m_AddExp)
                    {
                        data.m_CurExp = data.m_AddExp;
                    }
                    SetExpProgress((uint)data.m_CurExp, data.m_NextExp, data.m_Str);
                    // Each step waits at least one frame, since WaitForSeconds is checked once per
                    // frame and cannot resolve 0.004 seconds more finely.
                    yield return new WaitForSeconds(0.004f);
                }
            }
        }
    }

    #endregion
    //根据是否装载有伙伴来显示容器中的组件
    private IEnumerator SetComponentState(bool state)
    {
        // Waits one frame, then shows or hides all four toggles together according to state.
        yield return null;

        foreach (UIToggle toggle in m_toggle)
        {
            NGUITools.SetActive(toggle.gameObject, state);
        }
    }
}
