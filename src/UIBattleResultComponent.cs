/*
 * Fills the battle result screen from the positional argument array given to OnShow. OnShow wires
 * the button callbacks and fills up to six normal and six skill reward slots. It writes currency
 * rewards into the free label slots and gives each hero's experience to a
 * UIBattleResultItemComponent. It then shows either the stars or the win text and starts the quit
 * button's tween. Later, OnUpdate re-enables the mask's collider after three seconds, the press
 * handlers map a pressed slot back to its list entry for m_delegateShowTips, and the sound methods
 * call the callbacks that OnShow stored.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using CustomData_ZX;

// UI战斗结算界面


public class UIBattleResultComponent : UIMaster
{

    /// <summary>
    /// Holds the level, current experience and next-level threshold that
    /// UIBattleResultItemComponent.SetItemData uses as the end state; m_curExp is where the bar
    /// stops when the hero crosses a level.
    /// </summary>
    public class CTarData
    {
        public uint m_lv;
        public uint m_curExp;
        public uint m_nextExp;

        public CTarData(uint _lv, uint _cur, uint _next)
        {
            m_lv = _lv;
            m_curExp = _cur;
            m_nextExp = _next;
        }
    }
    private const string _WIN1 = "ui_victory";
    private const string _WIN2 = "ui_over";
    /// <summary>
    /// OnShow indexes m_normalitems and m_skillitems up to this count, so both arrays need at least
    /// six entries.
    /// </summary>
    private const int _MAXITEMNUM = 6;
    public GameObject m_Boss;
    public GameObject m_DPS;
    public UILabel m_dps;
    public GameObject m_Reward;
    public UILabel m_number;
    public GameObject m_objWorldBossTip;
    public UILabel m_labKillBossPlayer;
    public GameObject m_sprLastKill;
    public UILabel m_textLastKill;
	public UILabel m_labZhanGongNumber;

    /// <summary>
    /// Set to Time.time in OnShow; OnUpdate replaces it with float.MaxValue once the mask is
    /// enabled, so the three-second check fires only once per show.
    /// </summary>
    private float m_fBeginTime;

	public GameObject[] m_coloredStars;				// 亮着的星星
	public GameObject m_stars;						// 星星父节点
	public UISprite m_winText;
	public UISprite m_Flag;
	public UIGrid m_itemgrid;
	public GameObject m_normalitem;
	public GameObject m_skillitem;
	public UILabel m_normalStr;
	public UILabel m_skillStr;
	
	public UITreasureBoxItem[] m_normalitems;
	public UITreasureBoxItem[] m_skillitems;
	
	/// <summary>
	/// Count of lit stars from _args[4]; ShowStars indexes m_coloredStars with it, so it must not
	/// exceed that array's length.
	/// </summary>
	private uint m_starsNum = 0;

    public delegate void DelegateShowTips(uint defineid, bool bShow);

	public UIEventTrigger m_mask;
	public UIBattleResultItemComponent[] m_icons;

	/// <summary>
	/// Parallel lists: index i pairs a sprite with a label, and a slot whose label is null is
	/// skipped while filling rewards.
	/// </summary>
	public List<UISprite> icon = new List<UISprite>(3);
	public List<UILabel> number = new List<UILabel>(3);

	public UILabel m_gold;
	public UISprite m_otherIcon;
	public UILabel m_other;

	public UIButton m_btn_next;
	public UIButton m_btn_again;
	public UIButton m_btn_share;
	public UIButton m_btn_quit;

	public UITweener m_tween;

	[HideInInspector]
	public bool m_flag = false;
	
	public DelegateShowTips m_delegateShowTips;
	
	private List<UITreasureBoxItem.TreasureBoxItemData> _normalList = null;
	private List<UITreasureBoxItem.TreasureBoxItemData> _skillList = null;
	
	/// <summary>
	/// Lights the first m_starsNum stars; with 2 it activates indices 0 and 1 and leaves the rest
	/// as they were.
	/// </summary>
	void ShowStars()
	{
		NGUITools.SetActive(m_stars, true);

		for (int i = 0; i < m_starsNum; i++)
		{
			m_coloredStars[i].SetActive(true);
		}
	}

	/// <summary>
	/// Divides every child tweener's duration and delay by three; a 1.5 s tween with 0.3 s delay
	/// becomes 0.5 s and 0.1 s, and a second call divides again.
	/// </summary>
	public void PlayAllTween()
	{
		UITweener[] components = GetComponentsInChildren<UITweener>();

		for (int i = 0; i < components.Length; i++)
		{
			components[i].duration /=3.0f;
			components[i].delay /= 3.0f;
		}
	}

	public void SetTweenFlag()
	{
		Debug.Log("SetTweenFlag");
		m_flag = true;
	}

	protected override void OnAwake()
	{
		
	}

	protected override IEnumerator OnStart()
	{
		yield return true;
	}

	#region OnShow
	/// <summary>
	/// Argument layout: 0 callbacks (0 quit, 1 next, 2 again, 3 share), 1 normal rewards, 2 gold as
	/// int, 3 exp, 4 stars, 5 heroes, 6 hero exp, 7 kill flag byte, 8 ready code byte, 9 quit tween
	/// finish callback, 10 skill rewards, 11 and 12 sound callbacks, 13 to 20 uint currencies. The
	/// casts unbox, so each element must be exactly that type.
	/// </summary>
	protected override void OnShow( params object[] _args )
	{
		m_fBeginTime = Time.time;
        // Blocks taps on the mask until OnUpdate re-enables the collider.
        m_mask.GetComponent<BoxCollider>().enabled = false;
		_playStar = (EventDelegate.Callback)_args[11];
		_playWinfly = (EventDelegate.Callback)_args[12];

		m_normalStr.text	= LogicHelper.GetUIStringById("BASIC_REWARD");
		m_skillStr.text		= LogicHelper.GetUIStringById("SKILL_REWARD");

		List<EventDelegate.Callback> callbacks = (List<EventDelegate.Callback>)_args[0];
        // The mask and the quit button share callbacks[0], so tapping anywhere after the delay acts
        // like quit.
        EventDelegate.Add(m_mask.onClick, callbacks[0]);
        EventDelegate.Add(m_btn_quit.onClick, callbacks[0]);
		EventDelegate.Add(m_btn_share.onClick, callbacks[3]);
		EventDelegate.Add(m_btn_next.onClick, callbacks[1]);
		EventDelegate.Add(m_btn_again.onClick, callbacks[2]);

		_normalList = (List<UITreasureBoxItem.TreasureBoxItemData>)_args[1];
		_skillList = (List<UITreasureBoxItem.TreasureBoxItemData>)_args[10];
		
		// Slots past a list's count are hidden, and entries past the sixth are not shown.
		for (int i = 0; i < _MAXITEMNUM; i++)
		{
			if (i < _normalList.Count)
			{
				m_normalitems[i].SetItemData(_normalList[i]);
				m_normalitems[i].m_EventListener.onPress = OnPressNormal;
			}
			if (i < _skillList.Count)
			{
				m_skillitems[i].SetItemData(_skillList[i]);
				m_skillitems[i].gameObject.GetComponent<UIEventListener>().onPress = OnPressSkill;
			}
			
			NGUITools.SetActive(m_normalitems[i].gameObject, i < _normalList.Count);
			NGUITools.SetActive(m_skillitems[i].gameObject, i < _skillList.Count);
		}
		
		if (_normalList.Count == 0)
		{
			m_normalitem.SetActive(false);
		}
		
		if (_skillList.Count == 0)
		{
			m_skillitem.SetActive(false);
		} 

		// 获得奖励数据
		int gold = (int)_args[2];
		uint honor = (uint)_args[13];
		uint gem = (uint)_args[14];
		uint conquer = (uint)_args[15];
		uint medal = (uint)_args[16];
		uint zhanling = (uint)_args[17];
		uint union = (uint)_args[18];
		uint zhangong = (uint)_args[19];
		uint shaqi = (uint)_args[20];

		// 第一列奖励数据
		for (int i = 0; i < number.Count; i++)
		{
			if(number[i] == null) continue;

			if(gold > 0)
			{
				number[i].text = "+" + gold.ToString();
				icon[i].spriteName = "ui_golds";
				NGUITools.SetActive(number[i].gameObject, true);
				gold = 0;
			}
			else if(honor > 0)
			{
				number[i].text = "+" + honor.ToString();
				icon[i].spriteName = "ui_honor";
				NGUITools.SetActive(number[i].gameObject, true);
				honor = 0;
			}
			else if(gem > 0)
			{
				number[i].text = "+" + gem.ToString();
				icon[i].spriteName = "ui_gem";
				NGUITools.SetActive(number[i].gameObject, true);
				gem = 0;
			}
			else if(conquer > 0)
			{
				number[i].text = "+" + conquer.ToString();
				icon[i].spriteName = "ui_conquer";
				NGUITools.SetActive(number[i].gameObject, true);
				conquer = 0;
			}
			else if(medal > 0)
			{
				number[i].text = "+" + medal.ToString();
				icon[i].spriteName = "ui_insignia";
				NGUITools.SetActive(number[i].gameObject, true);
				medal = 0;
			}
			else if(zhanling > 0)
			{
				number[i].text = "+" + zhanling.ToString();
				icon[i].spriteName = "ui_zhanling";
				NGUITools.SetActive(number[i].gameObject, true);
				zhanling = 0;
			}
			else if(union > 0)
			{
				number[i].text = "+" + union.ToString();
				icon[i].spriteName = "ui_alliance";
				NGUITools.SetActive(number[i].gameObject, true);
				union = 0;
			}
			else if(zhangong > 0)
			{
				number[i].text = "+" + zhangong.ToString();
				icon[i].spriteName = "ui_zhangong";
				NGUITools.SetActive(number[i].gameObject, true);
				zhangong = 0;

				// Replaces the inspector reference with whichever label ended up showing this
				// currency.
				m_labZhanGongNumber = number[i];
			}
			else if(shaqi > 0)
			{
				number[i].text = "+" + shaqi.ToString();
				icon[i].spriteName = "ui_shaqi";
				NGUITools.SetActive(number[i].gameObject, true);
				shaqi = 0;
			}
			else
			{
			}
		}

		
		uint exp = (uint)_args[3];
		// 左侧英雄显示
		List<FormationItemData> heroList = (List<FormationItemData>)_args[5];
		List<CTarData> heroExpList = (List<CTarData>)_args[6];
		// heroExpList is indexed alongside heroList, so it must hold at least as many entries as the shown
		// heroes.
		for (int i = 0; i < m_icons.Length; i ++ )
		{
			// Icons past the hero count are left in their current state; SetItemData activates the
			// used ones.
			if(i < heroList.Count)
			{
				m_icons[i].SetItemData(exp, heroList[i], heroExpList[i]);
			}
		}

		m_starsNum = (uint)_args[4];
		
		if(m_starsNum != 0)
		{
			ShowStars();
		}
		else
		{
			m_winText.gameObject.SetActive(true);
		}
		
		// The text is visible, with the victory sprite, only when the flag is 1, which overrides
		// the star branch above.
		byte killbossplayer = (byte)_args[7];
		m_winText.spriteName = killbossplayer == 1 ? _WIN1 : _WIN2;
		if (killbossplayer != 1)
		{
            NGUITools.SetActive(m_winText.gameObject, false);
		}
        else
        {
            NGUITools.SetActive(m_winText.gameObject, true);
        }
		
		byte readycode = (byte)_args[8];
		// Code 1 hides the again and next buttons; any other value leaves them as they are.
		switch(readycode)
		{
		case 0:
			break;
		case 1:
			// 无分享按钮，通往界面按钮
			NGUITools.SetActive(m_btn_again.gameObject, false);
			NGUITools.SetActive(m_btn_next.gameObject, false);
			break;
		default:
			break;
		}
        {
            // SetOnFinished replaces the tween's finish list with _args[9], so SetTweenFlag has to
            // be added afterwards for both to run.
            m_btn_quit.gameObject.GetComponent<UITweener>().SetOnFinished((EventDelegate.Callback)_args[9]);
            m_tween.PlayForward();
            EventDelegate.Add(m_btn_quit.GetComponent<UITweener>().onFinished, SetTweenFlag);
        }	 
	}
	#endregion

	/// <summary>
	/// Repositions the grid, then tweens each reward group from its current position with the
	/// target y set to the start y, so only x and z can change.
	/// </summary>
	public void PlayItemTween()
	{
		m_itemgrid.Reposition();

		TweenPosition normalTween = m_normalitem.GetComponent<TweenPosition>();
		TweenPosition skillTween = m_skillitem.GetComponent<TweenPosition>();

		normalTween.SetStartToCurrentValue();
		normalTween.to.y = normalTween.from.y;

		skillTween.SetStartToCurrentValue();
		skillTween.to.y = skillTween.from.y;
		
		normalTween.enabled = true;
        skillTween.enabled = true;
	}

	private void Start()
	{
	}
	
	protected override void OnReShow()
	{
	}
	
	protected override void OnBeginDestroy()
	{
	}
	
	protected override void OnClose( params object[] _args )
	{

	}

    protected override void OnUpdate()
    {
        if (m_fBeginTime != float.MaxValue && Time.time - m_fBeginTime > 3.0f)
        {
            m_mask.GetComponent<BoxCollider>().enabled = true;
            m_fBeginTime = float.MaxValue;
        }
    }
	
	private EventDelegate.Callback _playStar;
	public void PlayStarSound()
	{
		if(_playStar != null)
			_playStar();
	}

	private EventDelegate.Callback _playWinfly;
	public void PlayWinflySound()
	{
		if(_playWinfly != null)
			_playWinfly();
	}

	/// <summary>
	/// Child paths are looked up by name; an iconid of 12 gives sprite "icon_12". hp is used
	/// directly as the slider value, and exactly 0 hides the progress child.
	/// </summary>
	public void SetBossData(uint iconid, float hp)
	{
		m_Boss.transform.Find("icon").GetComponent<UISprite>().spriteName = "icon_" + iconid;
		m_Boss.transform.Find("Slider").GetComponent<UISlider>().value = hp;
        if (hp == 0)
        {
            m_Boss.transform.Find("Slider/progress").gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// A pressed slot's index is also its index in _normalList, because only shown slots get this
	/// listener; m_delegateShowTips must be set before any press.
	/// </summary>
	void OnPressNormal(GameObject obj, bool isPressed)
	{
		int length = m_normalitems.Length;
		for (int i = 0; i < length; i++)
		{
			if (obj == m_normalitems[i].gameObject)
			{
				m_delegateShowTips(_normalList[i].m_defineid, isPressed);
			}
		}
	}

	/// <summary>
	/// Same index mapping as OnPressNormal, against _skillList.
	/// </summary>
	void OnPressSkill(GameObject obj, bool isPressed)
	{
		int length = m_skillitems.Length;
		for (int i = 0; i < length; i++)
		{
			if (obj == m_skillitems[i].gameObject)
			{
				m_delegateShowTips(_skillList[i].m_defineid, isPressed);
			}
		}
	}
}
