/*
 * Drives a six-slot event screen: five regular event cards and a sixth card whose face (closed,
 * titan or gift, for state 0, 1 or 2) can flip with a rotation animation. OnShow copies positional
 * arguments into shared state: open flags, remaining times, strings and reward icons. It then
 * either sets the sixth card at once or schedules Late_time, which runs Play_Turn_Card. OnUpdate
 * subtracts frame time from the shared countdowns, refreshes timer labels and, when the sixth
 * card's close time runs out, turns it back to closed and resets its state. ShowTips opens or
 * closes a scaled tips panel filled from the same strings and icon lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class UILostCanyonComponent : UIMaster
{
    #region self UI
    public UIButton m_btnClose;
    public Texture weikaiqi;
    public Texture taitan;
    public Texture gift;
    public GameObject m_three;
    public GameObject m_three_copy;
    public UIButton[] m_btns = new UIButton[6];
    public UILabel[] m_titles = new UILabel[6];
    public UILabel[] m_timers = new UILabel[6];
    public UILabel m_title;
    /// <summary>
    /// Slot 5 state as last displayed, taken from _args[13]. It is compared with m_isopen[5] to
    /// decide whether the card must flip, and it is reset to 0 when the close countdown ends.
    /// </summary>
    public int old_state;
    public UILabel m_TitanLabel1;
    public UILabel m_DesTitleName;
    public UILabel m_bossName;
    public UISprite m_bossBg;
    int titan_count;
    public UIButton m_invite;
    public UILabel m_inviteStr;

    #endregion

    private List<string> tipsStr = new List<string>();
    /// <summary>
    /// Per-slot flags from _args[4], with indices 0 to 5 read. A value of 1 means open; slot 5 also
    /// uses 2, which selects the gift face.
    /// </summary>
    List<byte> m_isopen;
    /// <summary>
    /// True only when slot 5 is open, has time left and the invite flag is 1. Late_time reads it to
    /// choose whether the invite button appears after the flip.
    /// </summary>
    bool _isopen = false;
    private System.DateTime m_startTime;
    /// <summary>
    /// Close countdown in seconds for slot 5, seeded from _time[5] when it is open and from
    /// _time[6] otherwise.
    /// </summary>
    float m_eventCloseTime;
    /// <summary>
    /// Remaining seconds per entry, with indices up to 6 read. OnUpdate decrements every entry in
    /// place each frame.
    /// </summary>
    List<float> _time;

    public UIEventListener m_tips;
    public UILabel m_tipstitle;
    public UILabel m_tipsContent;
    public UILabel m_tipsContentEX;
    public TweenScale m_tween;

    public UILabel[] m_eventContent;
    public UIIconComponent[] m_tipsitems;
    private List<CustomData_ZX.IconData> _items1 = new List<CustomData_ZX.IconData>();
    private List<CustomData_ZX.IconData> _items2 = new List<CustomData_ZX.IconData>();
    public GameObject m_des;
    public GameObject m_rank;
    public List<GameObject> m_rankcells;
    public List<UIButton> m_but;
    public List<UILabel> m_text;
    const uint _TIME10 = 10;
    const uint _TIME120 = 120;
    /// <summary>
    /// Copies _time[6] every frame while slot 5 is non-zero.
    /// </summary>
    public float m_time_late=0;
    /// <summary>
    /// Its length of two bounds the per-slot timer refresh loop in OnUpdate.
    /// </summary>
    DateTime[] m_lastTime = new DateTime[2];

    protected override void OnAwake()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    /// <summary>
    /// _args layout: 0 close click, 1 strings, 2 slot click, 3 tips click, 4 open flags, 5 times, 7
    /// invite click, 8 boss background colour, 9 invite flag, 10 and 11 icons for tips 1 and 2, 12
    /// boss name, 13 previous slot-5 state, 14 counts (entry 2 kept as titan_count).
    /// </summary>
    protected override void OnShow(params object[] _args)
    {
        m_titles[2].text = UILogicHelper.m_delegateGetUIStringById("UILOSTCANYON_COLSE");
        _items1 = (List<CustomData_ZX.IconData>)_args[10];
        _items2 = (List<CustomData_ZX.IconData>)_args[11];
        List<int> counts = (List<int>)_args[14];
        titan_count = counts[2];
        EventDelegate.Add(m_btnClose.onClick, (EventDelegate.Callback)_args[0]);
        m_tips.onClick = (UIEventListener.VoidDelegate)_args[3];

        List<string> uiStrings = (List<string>)_args[1];
        m_title.text = uiStrings[7];
        m_inviteStr.text = uiStrings[12];
        EventDelegate.Add(m_invite.onClick,(EventDelegate.Callback) _args[7]);

        m_isopen = (List<byte>)_args[4];
        old_state = (int) _args[13];
        _time = (List<float>)_args[5];
        // All six buttons share the same click callback. Slots 0 to 4 show their content when the
        // flag is 1 and their timer otherwise, and slot 5 takes the else branch.
        for (int i = 0; i < m_btns.Length; i++)
        {
            EventDelegate.Add(m_btns[i].onClick, (EventDelegate.Callback)_args[2]);
            if (i < 5)
            {
                m_titles[i].text = uiStrings[i];
                if (m_isopen[i] == 1)
                {
                    NGUITools.SetActive(m_eventContent[i].gameObject, true);
					UnityEngine.Debug.LogError("22222222222");
                }
                else
                {
				    Debug.LogError("   SetActive(m_timers[i].gameObject: " + i);
                    NGUITools.SetActive(m_timers[i].gameObject, true);
                }
                
            }
            else
            {
                // A closed slot still turns the card back when it showed another face.
                bool isTitan = m_isopen[i] != 0 || old_state != 0;
                if (isTitan)
                {
					
                    // State 1 shows the titan title, boss colour and name, and counts down from
                    // _time[5]. Any other state uses uiStrings[6] and _time[6].
                    if (m_isopen[i] == 1)
                    {
						Color _color = (Color)_args[8];
                        m_titles[i].text = uiStrings[5];
                        m_bossBg.color = _color;
                        m_bossName.text = (string)_args[12];
                        Debug.Log("boss name is " + (string)_args[12]);
                        NGUITools.SetActive(m_bossBg.gameObject, true);
                        m_eventCloseTime = _time[5];  
                    }
                    else
                    {
                        m_titles[i].text = uiStrings[6];
                        m_eventCloseTime = _time[6];
                    }
                    // bossOpen needs positive time and flag 1; the invite flag from _args[9] must
                    // also be 1 before the invite button can show.
                    bool bossOpen = _time[i] > 0 && m_isopen[i] == 1 ;
					byte inviteFlag =(byte)_args[9];
                    this._isopen = bossOpen && (m_isopen[i] == 1) && (inviteFlag == 1);
					UnityEngine.Debug.LogError("qian"+ m_isopen[2]+ "old_state"+ old_state);
					// When the stored state already matches the current one, the face, invite
					// button and timer position are set immediately. Otherwise Late_time runs one
					// second later and animates the flip.
					if (old_state == m_isopen[5])
					{
						NGUITools.SetActive(m_invite.gameObject,this._isopen);
                        Debug.LogError("   SetActive(m_timers[i].gameObject: " + i);
						NGUITools.SetActive(m_timers[i].transform.parent.gameObject, true);
						if (m_isopen[5] == 0)
						{
							this.m_three.GetComponent<UITexture>().mainTexture = weikaiqi;
						}
						else if (m_isopen[5] == 1)
						{
							this.m_three.GetComponent<UITexture>().mainTexture = taitan;
						}
						else
						{
							this.m_three.GetComponent<UITexture>().mainTexture = gift;
						}		
					    UnityEngine.Debug.Log("相同");
						if (this._isopen)
						{
							Set_timer_postion(true);
						}
						else
						{
							Set_timer_postion(false);
						}
					}
					else
					{
					  	UnityEngine.Debug.Log("不同");
					    this.Invoke("Late_time", 1);
					}
                }    
            }
        }
        tipsStr = uiStrings;
    }
	/// <summary>
	/// Records the new slot-5 state, then flips to the matching face. Closed hides the invite
	/// button and timer before turning; titan shows them afterwards according to _isopen; gift
	/// shows the timer but never the invite button.
	/// </summary>
	public void Late_time()
    {
	    old_state = m_isopen[5];
		UnityEngine.Debug.LogError("after" + m_isopen[5] + "old_state" + old_state);
		if (m_isopen[5] == 0)
		{
			StartCoroutine(Play_Turn_Card(weikaiqi, this._isopen,false));
		}
		if (m_isopen[5] == 1)
		{
			StartCoroutine(Play_Turn_Card(taitan, this._isopen,true));
		}
		if (m_isopen[5] == 2)
		{
			StartCoroutine(Play_Turn_Card(gift,false,true));
		}
	}
    /// <summary>
    /// Rotates the card about Y from 0 to 88 degrees in steps of 4, which is 23 waits of 1/45 s. It
    /// swaps the texture while the card is edge-on, turns back from 90 to 2, then zeroes the angle,
    /// for about one second in all. If isshow is false, the invite button and timer are hidden
    /// before the turn; if true, they are restored afterwards.
    /// </summary>
    public IEnumerator Play_Turn_Card(Texture Texture ,bool ON_OFF,bool isshow)
    {
		if (!isshow)
		{
			NGUITools.SetActive(m_invite.gameObject, false);
			NGUITools.SetActive(m_timers[5].transform.parent.gameObject, false);
		}
		    float time = 1f;
            for (int i = 0; i < 90; i += 4)
            {
                m_three.transform.eulerAngles = new Vector3(0, i, 0);
                yield return new WaitForSeconds(time / 45);
            }
            m_three.GetComponent<UITexture>().mainTexture = Texture;
            for (int i = 90; i > 0; i -= 4)
            {
                m_three.transform.eulerAngles = new Vector3(0, i, 0);
                yield return new WaitForSeconds(time / 45);
            }
            m_three.transform.eulerAngles = Vector3.zero;
			if (isshow)
			{
				NGUITools.SetActive(m_invite.gameObject,ON_OFF);
				if (ON_OFF)
				{
				 	Set_timer_postion(true);	
				}
				else
				{
					Set_timer_postion(false);	
				}
				NGUITools.SetActive(m_timers[5].transform.parent.gameObject, isshow);}
			yield return true;
    }
	/// <summary>
	/// The timer sits at y 35 when the invite button is visible and at y 0 otherwise, with x fixed
	/// at 25.
	/// </summary>
	public void Set_timer_postion(bool _up)
	{
	   if (_up)
	   {
            m_timers[5].transform.localPosition = new Vector3(25,35,0);
	   }
	   else
	   {
			m_timers[5].transform.localPosition = new Vector3(25,0,0);   
	   }
	}
    /// <summary>
    /// Forward plays the scale tween and waits its full duration before showing the panel. Id 1
    /// uses _items1 with strings 9 and 0, id 2 uses _items2 with strings 10 and 1, and id 3 shows
    /// only string 11. Any other id shows the panel unchanged. Reverse waits out the tween, then
    /// hides the panel.
    /// </summary>
    private IEnumerator PlayTipsTween(bool _forward, uint _id)
        
    {
        if (_forward)
        {
            m_tween.PlayForward();
            yield return new WaitForSeconds(m_tween.duration);

            NGUITools.SetActive(m_tips.gameObject, true);
            switch (_id)
            {
                case 1:
                    {
                        NGUITools.SetActive(m_tipsContentEX.gameObject, false);
                        NGUITools.SetActive(m_tipsContent.gameObject, true);
                        NGUITools.SetActive(m_tipstitle.gameObject, true);
                        for (int i = 0; i < m_tipsitems.Length; i++)
                        {
                            if (i < _items1.Count)
                            {
                                m_tipsitems[i].SetIconData(_items1[i], "Lv.");
                            }
                            NGUITools.SetActive(m_tipsitems[i].gameObject, i < _items1.Count);
                        }
                        m_tipsContent.text = tipsStr[9];
                        m_tipstitle.text = tipsStr[0];
                        break;
                    }
                case 2:
                    {
                        NGUITools.SetActive(m_tipsContentEX.gameObject, false);
                        NGUITools.SetActive(m_tipsContent.gameObject, true);
                        NGUITools.SetActive(m_tipstitle.gameObject, true);
                        for (int i = 0; i < m_tipsitems.Length; i++)
                        {
                            if (i < _items2.Count)
                            {
                                m_tipsitems[i].SetIconData(_items2[i], "Lv.");
                            }
                            NGUITools.SetActive(m_tipsitems[i].gameObject, i < _items2.Count);
                        }
                        m_tipsContent.text = tipsStr[10];
                        m_tipstitle.text = tipsStr[1];
                        break;
                    }
                case 3:
                    {
                        NGUITools.SetActive(m_tipsContentEX.gameObject, true);
                        NGUITools.SetActive(m_tipsContent.gameObject, false);
                        NGUITools.SetActive(m_tipstitle.gameObject, false);
                        for (int i = 0; i < m_tipsitems.Length; i++)
                        {
                            NGUITools.SetActive(m_tipsitems[i].gameObject,false);
                        }
                        m_tipsContentEX.text = tipsStr[11];
                        break;
                    }
            }
        }
        else
        {
            m_tween.PlayReverse();
            yield return new WaitForSeconds(m_tween.duration);
            NGUITools.SetActive(m_tips.gameObject, false);
        }
    }
    /// <summary>
    /// _id only matters when _b is true; the default 0 matches no case.
    /// </summary>
    public void ShowTips(bool _b,uint _id = 0)
    {
         StartCoroutine(PlayTipsTween(_b, _id));
    }

    protected override void OnReShow()
    {

    }
    /// <summary>
    /// m_lastTime has two entries, so only slots 0 and 1 are refreshed here. An open slot shows
    /// hh:mm:ss while time remains and hides its timer once the time reaches zero.
    /// </summary>
    protected override void OnUpdate()
    {
        m_startTime = m_startTime.AddSeconds(Time.deltaTime);
        for (int i = 0; i < _time.Count; i++)
            _time[i] -= Time.deltaTime;
        m_eventCloseTime -= Time.deltaTime;
        for (int i = 0; i < m_lastTime.Length; i++)
        {
            if (m_isopen[i] == 1)
            {
                if (_time[i] > 0)
                {
                    m_timers[i].text = Gettime((int)_time[i]);
                }
                else
                {
                    NGUITools.SetActive(m_timers[i].gameObject, false);
                }
            }
        }

        // When the slot-5 countdown ends, the timer parent is hidden and the card turns to the
        // closed face. The title switches to tipsStr[14] and the boss background is hidden.
        // Setting m_isopen[5] and old_state to 0 keeps this branch from running again.
        if (m_isopen[5] != 0)
        {
            m_time_late = _time[6];
            if (m_eventCloseTime > 0)
            {
                m_timers[5].text = Gettime((int)m_eventCloseTime);
            }
            else
            {
                if (m_timers[5].gameObject.activeInHierarchy)
                {
                    NGUITools.SetActive(m_timers[5].transform.parent.gameObject,false);
					StartCoroutine(Play_Turn_Card(weikaiqi,false,false));
                }
                m_titles[5].text = tipsStr[14];
                NGUITools.SetActive(m_bossBg.gameObject, false);
                m_isopen[5] = 0;
				old_state = 0;
            }

        }
    }
    protected override void OnBeginDestroy()
    {
        m_isopen = null;
    }
    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }
    /// <summary>
    /// Hours wrap at 24, so 3725 gives "01:02:05" and 90000 gives "01:00:00".
    /// </summary>
    private string Gettime(int _seconds)
    {
        int s = _seconds % 60;
        int m = (_seconds / 60) % 60;
        int h = (_seconds / 3600) % 24;
        return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
    }


}
