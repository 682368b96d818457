/*
 * Shows the info box for a selected stage or activity mode: title, description, power cost,
 * remaining count, up to six reward items, a monster caption, and per-mode sweep buttons, stars
 * and tip. Init must run first, because it stores the sweep-button template, the unlimited-count
 * text and the titan state strings. OnShow, SetCountNum and UpdateTitan all read those values.
 * OnShow takes a DuplicateData plus the mode, and UpdateTitan separately sets the boss health and
 * whether start is blocked.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class UIDuplicateInfoBox : UIMaster
{
    /// <summary>
    /// Passed as _args[1] to OnShow. DUP gets stars and sweep buttons, FACTIONDUPLICATE keeps the
    /// default buttons, and every other listed value hides both sweep buttons and stars.
    /// </summary>
    public enum EInfoBoxType
    {
        DUP = 1,
        LOSTPPIRATE =8,
        LOSTTEMPLE=9,
        WINGOFSKY=10,
        LOSTTITAN = 11,
        LOSTTITANFRIEND = 12,
        FACTIONDUPLICATE = 13,

        BlessedCity = 22, // 圣城之光
        ForgingGod = 23, // 神之锻炉
        AnimalEssence = 24, // 神兽之灵
    } 
    /// <summary>
    /// Data for one showing of the box; m_maxCount of 0 means the count is unlimited, and m_count
    /// is the number already used.
    /// </summary>
    public class DuplicateData
    {
        public string m_title;
        public string m_description;
        public uint m_starNum;
        public uint m_drumstick;
        public uint m_maxCount;
        public uint m_count;
        public bool m_showCount;
        public List<UITreasureBoxItem.TreasureBoxItemData> m_items;
        public List<CustomData_ZX.IconData> m_monster;
        public string m_monsterName;
        public DuplicateData(string _title, string _description, uint _starNum,uint _drumstick,uint _maxCount,uint _Count,bool _showCount, List<UITreasureBoxItem.TreasureBoxItemData> _items, List<CustomData_ZX.IconData> _monster,string _monsterStr) 
        {
            m_title= _title;
            m_description = _description;
            m_starNum=_starNum;
            m_drumstick = _drumstick;
            m_maxCount=_maxCount;
            m_count=_Count;
            m_showCount=_showCount;
            m_items=_items;
            m_monster=_monster;
            m_monsterName = _monsterStr;
        }
    }

    public GameObject m_bossinfo;
    public UISprite m_bossIcon;

    public GameObject m_normalDupBtn;
    public GameObject m_factionDupBtn;
    public UILabel m_labPlayerInfo;
    public UILabel m_labFactionTip;
    public UILabel m_labBtnQuanli;
    public UILabel m_labBtnNormal;
    public UIButton m_btnQuanLi;
    public UIButton m_btnNormal;

    public UILabel m_description;
    public UILabel m_title;
    public UISlider m_Boss_hp;
    public UILabel m_Boss_hp_text;
    public UILabel m_tishi;
    public UILabel m_power;
    public UILabel m_count;
    public UILabel m_countLabel;
    public UIButton m_ClearOnce;
    public UIButton m_Clear;
    public UILabel m_ClearBtn_Text;
   
    public UIButton m_btnStart;
    public UIButton m_btnBack;
    public UILabel m_monsterStr;
    private string _clear;
    private string _clearCountStr;

    public UILabel m_titanName;
    public UILabel m_titanState;
    private string _strPrepare;
    private string _strChallenge;

    public UIIconComponent m_titanIcon;
    public UIIconComponent m_titanBossIcon;

    public UITreasureBoxItem m_titanbossicon;

    public UIButton[] m_after_btns;

    public UILabel m_RcommendZdl_labl;

    public UISprite[] m_stars = new UISprite[3];
    private const string _star_b = "ui_star_blank";
    private const string _star_y = "ui_star_yellow";

    /// <summary>
    /// Six reward slots, matching _MAXITEMNUM; OnShow fills and shows the first m_items.Count of
    /// them and hides the rest.
    /// </summary>
    public UITreasureBoxItem[] m_items = new UITreasureBoxItem[6];

    public UIBagItem[] m_monster = new UIBagItem[5];
    private const int _MAXITEMNUM = 6;
    private const int _MAXMONSTERNUM = 5;

    protected override void OnAwake()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    /// <summary>
    /// Argument layout: [0] DuplicateData, [1] EInfoBoxType. For DUP it also takes [2] the tip
    /// shown below three stars, [3] the tip shown when the stage is not open, and [4] whether it is
    /// open.
    /// </summary>
    protected override void OnShow(params object[] _args)
    {
        DuplicateData duplicateData = (DuplicateData)_args[0];
        EInfoBoxType _type = (EInfoBoxType)_args[1];

        m_title.text = duplicateData.m_title;
        m_description.text = duplicateData.m_description;
        m_power.text = duplicateData.m_drumstick.ToString();
        if (duplicateData.m_maxCount != 0)
        {
            
                // The template's "?" is replaced by the Chinese numeral for the remaining count,
                // m_maxCount minus m_count.
                m_ClearBtn_Text.text = _clear.Replace("?", UILogicHelper.GetZhongWenShuZi((int)(duplicateData.m_maxCount - duplicateData.m_count)));

                if (_type == EInfoBoxType.LOSTTITANFRIEND)
                {
                    // For a friend's titan, the used count is shown out of the maximum.
                    m_count.text = duplicateData.m_count.ToString() + "/" + duplicateData.m_maxCount.ToString();
                }
                else 
                {
                       // Example: max 5 with 2 used shows the remaining "3/5", whereas the
                       // friend-titan branch shows the used "2/5".
                       m_count.text = (duplicateData.m_maxCount - duplicateData.m_count).ToString() + "/" + duplicateData.m_maxCount.ToString();
                }
            }
        else
        {
            
            // An unlimited stage shows the fixed text that Init stored from _str[9].
            m_count.text = _clearCountStr;
        }
        // Example: with four items, slots 0 to 3 are filled and shown, and slots 4 and 5 are
        // hidden.
        for (int i = 0; i < _MAXITEMNUM; i++)
        {
            if (i < duplicateData.m_items.Count)
            {
                m_items[i].SetItemData(duplicateData.m_items[i]);
            }
            NGUITools.SetActive(m_items[i].gameObject, (i < duplicateData.m_items.Count));
        }
        
        // m_monsterName must be non-null, since Equals is called on it; an empty name hides the
        // caption.
        if(!duplicateData.m_monsterName.Equals(string.Empty))
        {
            m_monsterStr.text = duplicateData.m_monsterName;
            NGUITools.SetActive(m_monsterStr.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_monsterStr.gameObject, false);
        }
        // Defaults before the switch are normal buttons shown, faction buttons and tip hidden;
        // each case below only changes what differs.
        NGUITools.SetActive(m_factionDupBtn, false);
        NGUITools.SetActive(m_normalDupBtn, true);
        NGUITools.SetActive(m_tishi.gameObject, false);
        switch (_type)
        {
            case EInfoBoxType.DUP:
                // Example: three stars, open, max 5 and 5 used hides both sweep buttons because
                // none remain; max 0 counts as unlimited and keeps them visible.
                NGUITools.SetActive(m_ClearOnce.gameObject, duplicateData.m_starNum >= 3 && (bool)_args[4] && (duplicateData.m_maxCount - duplicateData.m_count > 0 || duplicateData.m_maxCount == 0));
                NGUITools.SetActive(m_Clear.gameObject, duplicateData.m_starNum >= 3 && (bool)_args[4] && (duplicateData.m_maxCount - duplicateData.m_count > 0 || duplicateData.m_maxCount == 0));
               if (duplicateData.m_maxCount != 0)
               {
                   // With no runs left, the start button shows the buy-count string instead of the
                   // start string.
                   m_btnStart.transform.FindChild("Label").GetComponent<UILabel>().text = (duplicateData.m_maxCount - duplicateData.m_count) > 0 ? UILogicHelper.m_delegateGetUIStringById("UIDUPLICATE_STARTDUP") : UILogicHelper.m_delegateGetUIStringById("UIDUPLICATE_BUYCOUNT");
               }
               else
               {
                  m_btnStart.transform.FindChild("Label").GetComponent<UILabel>().text = UILogicHelper.m_delegateGetUIStringById("UIDUPLICATE_STARTDUP");
               }
                // Tip priority: a closed stage shows _args[3], and an open stage below three stars
                // shows _args[2]. Otherwise the tip stays hidden.
                if (!(bool)_args[4])//mast open
                {
                    NGUITools.SetActive(m_tishi.gameObject, true);
                       m_tishi.GetComponent<UILabel>().text = (string)_args[3];
                }
                else if(duplicateData.m_starNum!=3)
                    {
                        NGUITools.SetActive(m_tishi.gameObject, true);
                        m_tishi.GetComponent<UILabel>().text = (string)_args[2];
                        
                    }
                        // DUP always shows all three stars, yellow up to m_starNum and blank
                        // after.
                        for (int i = 0; i < 3; i++)
                            {
                                NGUITools.SetActive(m_stars[i].gameObject, true);
                                if (i < duplicateData.m_starNum)
                                {
                                    m_stars[i].spriteName = _star_y;
                                }
                                else
                                {
                                    m_stars[i].spriteName = _star_b;
                                }
                            }
                    
                    
                
                break;
            case EInfoBoxType.LOSTPPIRATE:
            case EInfoBoxType.LOSTTEMPLE:
            case EInfoBoxType.WINGOFSKY:
            case EInfoBoxType.LOSTTITAN:
                case EInfoBoxType.LOSTTITANFRIEND:
            case EInfoBoxType.BlessedCity:
            case EInfoBoxType.ForgingGod:
            case EInfoBoxType.AnimalEssence:
                // Sweep buttons and stars are hidden for these modes.
                NGUITools.SetActive(m_ClearOnce.gameObject, false);
                NGUITools.SetActive(m_Clear.gameObject, false); 
                for (int i = 0; i < 3; i++)
                {
                    NGUITools.SetActive(m_stars[i].gameObject, false);
                }
                break;
            case EInfoBoxType.FACTIONDUPLICATE:
                NGUITools.SetActive(m_factionDupBtn, false);
                NGUITools.SetActive(m_normalDupBtn, true);
                break;
            default:
                break;
        }
    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }

    /// <summary>
    /// _str layout: [0] start label, [1] power caption, [2] count caption, [3] monster caption, [4]
    /// reward caption, [5] single-sweep label, [6] sweep template containing "?", [7] challenge
    /// state, [8] prepare state, [9] unlimited-count text. The sweep label starts with the numeral
    /// for 10, and the press handler is attached to all six reward slots.
    /// </summary>
    public void Init(UIEventListener.BoolDelegate _onPressIcon,List<string> _str)
    {
        transform.Find("BG/normaldup/btn_Start/Label").GetComponent<UILabel>().text = _str[0];
        transform.Find("BG/Info/power").GetComponent<UILabel>().text =_str[1];
        transform.Find("BG/Info/monster/Label").GetComponent<UILabel>().text = _str[3];
        transform.Find("BG/Info/item/Label").GetComponent<UILabel>().text = _str[4];
        transform.Find("BG/normaldup/Clear/btn_Clear_1/Label").GetComponent<UILabel>().text = _str[5];
        m_countLabel.text = _str[2];
        _clear = _str[6];
        m_ClearBtn_Text.text = _clear.Replace("?", UILogicHelper.GetZhongWenShuZi(10));
        _clearCountStr = _str[9];
        _strChallenge = _str[7];
        _strPrepare = _str[8];
        for (int i = 0; i < _MAXITEMNUM; i++)
        {
            m_items[i].GetComponent<UIEventListener>().onPress = _onPressIcon;
        }
    }

    public void SetCountNum(uint _cur,uint _max)
    {
        m_count.text = _cur.ToString() + "/" + _max.ToString();
        // A zero count still shows "0/max", but the sweep label uses 3; e.g. SetCountNum(0, 5)
        // gives "0/5" and the numeral for 3.
        _cur = _cur == 0 ? 3 : _cur;
        m_ClearBtn_Text.text = _clear.Replace("?", UILogicHelper.GetZhongWenShuZi((int)_cur));
    }

    /// <summary>
    /// _hp is a 0 to 1 fraction: 0.456 sets the slider to that value and shows "45%", because the
    /// cast truncates. A null icon leaves the boss icon and bar as they were.
    /// </summary>
    public void UpdateTitan(float _hp,string _name, CustomData_ZX.IconData _icon,byte _str)
    {
        if (_icon != null)
        {
            m_titanBossIcon.gameObject.SetActive(true);
            NGUITools.SetActive(m_Boss_hp.gameObject, true);
            m_Boss_hp.value = _hp;
            m_Boss_hp_text.text = ((int)(_hp*100)).ToString() + "%";
            // The boss icon is rebuilt as a MONSTERSTONE icon from the given define, icon and
            // quality ids.
            m_titanBossIcon.SetIconData(new CustomData_ZX.IconData(_icon.m_defineid, _icon.m_iconid, _icon.m_quality, CustomData_ZX.EIconType.MONSTERSTONE, 0, 0, -1, -1), "Lv.");
        }
        // A _str of 0 hides the state label and enables start. A value of 1 shows the challenge
        // text and any other value shows the prepare text; both of those disable start and show
        // the name.
        if (_str == 0)
        {
            NGUITools.SetActive(m_titanState.gameObject, false);
            m_btnStart.isEnabled = true;
        }
        else
        {
            NGUITools.SetActive(m_titanState.gameObject, true);
            m_titanState.text = (_str == 1 ? _strChallenge : _strPrepare);
            m_titanName.text = _name;
            m_btnStart.isEnabled = false;
        }   
    }

}
