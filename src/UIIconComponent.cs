/*
 * Drives an icon slot. Awake finds the quality frame, icon sprite, count label, rank sprites and
 * HP/MP bars when Inspector fields are empty, falling back to named children and component
 * searches. It then records their starting colors. SetIconData picks the atlas, sprite and quality
 * frame by icon type and shows count, ranks and bars. SetIconColor switches between the recorded
 * colors and gray. The item and monster atlases are loaded once into static fields shared by every
 * instance.
 */
using UnityEngine;
using CustomData_ZX;

public class UIIconComponent : MonoBehaviour
{	
	public enum EIconState
	{
		NORMAL,
		DISABLE
	}

	private const string _ICONNAME = "icon";		
	private const string _AMOUNT = "amount";
	private const string _RANKLV = "ranklv";	
	private const string _HPBAR = "hp";
	private const string _MPBAR = "mp";

	/// <summary>
	/// These are shared by all instances and filled on the first Awake. Later calls skip any atlas
	/// already loaded.
	/// </summary>
	static UIAtlas m_itemIcon;
	static UIAtlas m_monsterIcon;

	public UILabel m_count;
	public UISprite m_icon;
	public UISprite m_quality;
	public UISprite[] m_ranklv;
	public UISlider m_hpbar;
	public UISlider m_mpbar;
	public UILabel m_dieLabel; //dead label

	Color _Cquality;
	Color _Cicon;
	Color _Ccount;
	Color _Cranklv;

	/// <summary>
	/// Lets SetIconData run Awake early on an inactive object without repeating the lookups.
	/// </summary>
	private bool _bAwake;

	static void GetAtlas ()
	{
		if (m_itemIcon == null)
			m_itemIcon = UILogicHelper.GetAtlasByName ("Atlas_Items");

		if (m_monsterIcon == null)
			m_monsterIcon = UILogicHelper.GetAtlasByName ("Atlas_Monsters");
	}

	void Awake ()
	{
		if (_bAwake)
		{
			return;
		}
		_bAwake = true;

		//get resources
		GetAtlas ();

		//==== get objects====//
		if (m_quality == null)
			m_quality = GetComponent<UISprite> ();

		if (m_icon == null)
		{			
			Transform tIcon = m_quality.transform.Find (_ICONNAME);
			if (tIcon != null)
			{
				m_icon = tIcon.GetComponent<UISprite> ();
			}
			else
			{
				// Without an "icon" child, the last direct child carrying a UISprite wins.
				foreach (Transform item in transform)
				{
					UISprite icon = item.GetComponent<UISprite> ();
					if (icon != null)
						m_icon = icon;
				}
			}
		}

		// count label
		if (m_count == null)
		{			
			Transform tCount = m_quality.transform.Find (_AMOUNT);
			if (tCount != null)
				m_count = tCount.GetComponent<UILabel> ();
			else
				m_count = GetComponentInChildren<UILabel> ();
		}

		// ranklv
		if (m_ranklv == null || m_ranklv.Length == 0)
		{			
			Transform tRanklv = m_quality.transform.Find (_RANKLV);
			if (tRanklv != null)
				m_ranklv = tRanklv.GetComponentsInChildren<UISprite> ();
		}

		// hp bar
		if (m_hpbar == null)
		{
			Transform _trans = m_quality.transform.Find (_HPBAR);
			if (_trans != null)
				m_hpbar = _trans.GetComponent<UISlider> ();
		}

		// mp bar
		if (m_mpbar == null)
		{
			Transform _trans = m_quality.transform.Find (_MPBAR);
			if (_trans != null)
				m_mpbar = _trans.GetComponent<UISlider> ();
		}

		//========record default color value=================//
		_Cquality = m_quality.color;
		_Cicon = m_icon.color;
		if (m_count != null)
			_Ccount = m_count.color;
		if (m_ranklv != null && m_ranklv.Length > 0)
			_Cranklv = m_ranklv [0].color;
	}

	public void SetIconData (IconData _data, bool _b)
	{
		// UILogicHelper.m_SetIcon does the icon work. Ranks then show the first m_ranklv sprites,
		// and the parent UIGrid is repositioned. For example, with five sprites and rank 3,
		// sprites 0 to 2 are active.
		UILogicHelper.m_SetIcon (_data.m_serverTypeid, _data.m_defineid, _data.m_num, this);
		if (m_ranklv != null && m_ranklv.Length > 0)
		{
			for (int i = 0; i < m_ranklv.Length; i++)
			{
				NGUITools.SetActive (m_ranklv [i].gameObject, i < _data.m_ranklv);
			}
			m_ranklv [0].transform.parent.GetComponent<UIGrid> ().repositionNow = true;
			m_ranklv [0].transform.parent.GetComponent<UIGrid> ().Reposition ();
		}
	}

	/// <summary>
	/// Sets the icon data.
	/// </summary>
	/// <param name="_data">_data.</param>
	/// <param name="_preStr">pre str.</param>
	public void SetIconData (IconData _data, string _preStr = "Lv.")
	{
		if (_data == null)
		{
			Debug.Log ("Icon data is null");
			return;
		}
		if (!_bAwake)
		{
			Awake ();
		}
		string qualityPrefix = string.Empty;
		// DEFAULT keeps the current atlas. MONSTER and MONSTERSTONE use the cached monster atlas
		// with an "icon_" prefix, and MONSTERSTONE also needs a child named "tag", which it shows.
		// An unlisted type leaves the prefix empty.
		switch (_data.m_icontype)
		{
			case EIconType.ITEM:
				qualityPrefix = "uibox_itemquality";
				m_icon.atlas = UILogicHelper.GetAtlasByName ("Atlas_Items");
				m_icon.spriteName = _data.m_iconid.ToString ();
				break;
			case EIconType.SKILL:
				qualityPrefix = "uibox_itemquality";
				m_icon.atlas = UILogicHelper.GetAtlasByName ("Atlas_Skills");
				m_icon.spriteName = _data.m_iconid.ToString ();
				break;
			case EIconType.MONSTER:
				qualityPrefix = "uibox_quality";
				m_icon.atlas = m_monsterIcon;
				m_icon.spriteName = "icon_" + _data.m_iconid.ToString ();
				break;
			case EIconType.TOTEM:
				qualityPrefix = "uibox_itemquality";
				m_icon.atlas = UILogicHelper.GetAtlasByName ("Atlas_Items");
				m_icon.spriteName = _data.m_iconid.ToString ();
				break;
			case EIconType.DEFAULT:
				qualityPrefix = "uibox_itemquality";
				m_icon.spriteName = _data.m_iconid.ToString ();
				break;
			case EIconType.MONSTERSTONE:
				qualityPrefix = "uibox_itemquality";
				m_icon.atlas = m_monsterIcon;
				m_icon.spriteName = "icon_" + _data.m_iconid.ToString ();
				NGUITools.SetActive (transform.FindChild ("tag").gameObject, true);
				break;
		}
		// The quality is padded to two digits. For example, ITEM quality 3 gives
		// "uibox_itemquality03", MONSTER quality 3 gives "uibox_quality03", and quality 12 gives
		// "...12".
		m_quality.spriteName = qualityPrefix + _data.m_quality.ToString ("00");

		if (m_count != null)
		{
			// ITEM counts get the prefix, so 5 with the default prefix shows "Lv.5". At zero or
			// below, the label hides only for a non-default prefix. With "Lv." it keeps its old
			// text and visibility.
			if (_data.m_num > 0)
			{
				m_count.gameObject.SetActive (true);
				if (_data.m_icontype == EIconType.ITEM)
				{
					m_count.text = _preStr + _data.m_num.ToString ();
				}
				else
				{
					m_count.text = _data.m_num.ToString ();
				}
			}
			else
			{
				if (_preStr != "Lv.")
				{
					m_count.gameObject.SetActive (false);
				}
			}
		}

		if (m_ranklv != null)
		{
			// Unlike the other overload, this one does not reposition the rank grid.
			for (int i = 0; i < m_ranklv.Length; i++)
			{
				NGUITools.SetActive (m_ranklv [i].gameObject, i < _data.m_ranklv);
			}
		}

		if (m_hpbar != null)
		{
			// A positive HP value draws it normally and hides the dead label, zero (within float
			// epsilon) grays the icon and shows the dead label, and a negative value hides the bar.
			if (_data.m_hpPercent > 0)
			{
				m_hpbar.value = _data.m_hpPercent;
				SetIconColor (EIconState.NORMAL);
				if (m_dieLabel != null)
				{
					NGUITools.SetActive (m_dieLabel.gameObject, false);
				}
			}
			else if (_data.m_hpPercent >= -float.Epsilon && _data.m_hpPercent <= float.Epsilon)
			{
				m_hpbar.value = _data.m_hpPercent;
				SetIconColor (EIconState.DISABLE);
				if (m_dieLabel != null)
				{
					NGUITools.SetActive (m_dieLabel.gameObject, true);
				}
			}
			m_hpbar.gameObject.SetActive (_data.m_hpPercent >= 0);
		}

		if (m_mpbar != null)
		{
			// A negative MP value hides the bar and leaves its value unchanged.
			if (_data.m_mpPercent >= 0)
				m_mpbar.value = _data.m_mpPercent;
			m_mpbar.gameObject.SetActive (_data.m_mpPercent >= 0);
		}
	}

	public void SetAmountLabel (string _str, bool isNumber = true, bool _isred = false)
	{
		// When isNumber is true, _str must parse as an int or int.Parse throws. The label is shown
		// for positive values but never hidden here. Red stays until SetIconColor(NORMAL) restores
		// the recorded color.
		m_count.text = _str;
		if (isNumber && int.Parse (_str) > 0)
		{
			m_count.gameObject.SetActive (true);
		}

		if (_isred)
		{
			m_count.color = Color.red;
		}
	}

	//设置颜色类型
	public void SetIconColor (EIconState _type)
	{
		// NORMAL relies on the colors Awake recorded. Before Awake they are the default Color.
		switch (_type)
		{
			case EIconState.NORMAL:
				{
					m_quality.color = _Cquality;
					m_icon.color = _Cicon;
					if (m_count != null)
						m_count.color = _Ccount;
					if (m_ranklv != null)
						for (int i = 0; i < m_ranklv.Length; i++)
						{
							m_ranklv [i].color = _Cranklv;
						}
				}
				break;
			case EIconState.DISABLE:
				{
					m_quality.color = Color.gray;
					m_icon.color = Color.gray;
					if (m_count != null)
						m_count.color = Color.gray;
					if (m_ranklv != null)
						for (int i = 0; i < m_ranklv.Length; i++)
						{
							m_ranklv [i].color = Color.gray;
						}
				}
				break;
		}
	}

	/// <summary>
	///  button state is exsiting atlas
	/// </summary>
	/// <param name="altasStr">Altas string.</param>
	/// <param name="canClick">If set to <c>true</c> can click.</param>
	public void SetButtonStateAtlas (string altasStr, bool canClick=false)
	{
		// Does nothing without a UIButton on this object. Otherwise all four states use the same
		// sprite name, and canClick sets enabled.
		UIButton _Button = gameObject.GetComponent<UIButton> ();
		if (_Button != null)
		{
			_Button.enabled = canClick;
			_Button.disabledSprite = altasStr;
			_Button.pressedSprite = altasStr;
			_Button.hoverSprite = altasStr;
			_Button.normalSprite = altasStr;
		}
	}

	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
