/*
 * Shows an item tooltip on a UIMaster window. SetItemData fills the name, price, attribute,
 * description, icon and level widgets, flips the two background sprites by left or right side, and
 * stores the up or down direction. OnStart starts UpdateTipState, which shows one background by
 * that direction when it starts. OnShow stores a callback that RunDelegateCallBack invokes if it
 * is set.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using CustomData_ZX;

public class UICommonTipComponent : UIMaster
{
	public enum ETipStateLR
	{
		LEFT,
		RIGHT,
	}
	public enum ETipStateDU
	{
		DOWN,
		UP,
	}
	/// <summary>
	/// Input for SetItemData. m_Color is passed to UILogicHelper.GetQualityColor. When m_Attr[0] is
	/// non-empty, m_Attr needs two entries, because both are read.
	/// </summary>
	public class ItemTipData
	{
		public string m_Name;
		public uint m_Color = 1;
		public string[] m_Attr;
		public string m_Desc;
		public string m_Price = string.Empty;
		public string m_Lv = string.Empty;
		public UITreasureBoxItem.TreasureBoxItemData m_IconData;
	}

	public UILabel m_InfoName;
	public UILabel m_Price;
	public UILabel m_Desc;
	public UILabel[] m_Attr = new UILabel[2];

	/// <summary>
	/// Index 0 is shown for DOWN and index 1 for UP.
	/// </summary>
	public UISprite[] m_Bg = new UISprite[2];
	public GameObject m_Icon;
	public GameObject m_Level;

	public GameObject m_Info;
	public GameObject m_Pos;

	EventDelegate.Callback callback;

	ETipStateLR e_stateLR = ETipStateLR.RIGHT;
	ETipStateDU e_stateDU = ETipStateDU.DOWN;

	protected override void OnAwake ()
	{
	}

	protected override void OnClose (params object[] _args)
	{
		((CloseCallback)_args [0]) (false);
	}

	protected override void OnShow (params object[] _args)
	{
		// The first show argument must be an EventDelegate.Callback or null, or the cast throws.
		callback = (EventDelegate.Callback)_args [0];
	}


	protected override void OnReShow ()
	{
	}

	protected override void OnBeginDestroy ()
	{
	}

	protected override void OnUpdate ()
	{
	}

	protected override IEnumerator OnStart ()
	{
		StartCoroutine (UpdateTipState ());
		yield return true;
	}

	public void SetItemData (ItemTipData _data, ETipStateLR _stateLR = ETipStateLR.RIGHT, ETipStateDU _stateDU = ETipStateDU.DOWN)
	{
		if (_data == null)
			return;

		// A null or empty name leaves the label's previous text and color.
		if (m_InfoName != null && _data.m_Name != null && _data.m_Name != string.Empty)
		{
			m_InfoName.text = _data.m_Name;
			m_InfoName.color = UILogicHelper.GetQualityColor (_data.m_Color, false);
		}

		if (m_Price != null && _data.m_Price != null)
		{
			m_Price.text = _data.m_Price;

			// The child named Sprite shows only when the price parses as an int. For example,
			// "250" shows it and "N/A" hides it, and so does the empty default.
			int currency = 0;
			if (int.TryParse (_data.m_Price, out currency))
			{
				NGUITools.SetActive (m_Price.transform.FindChild ("Sprite").gameObject, true);
			}
			else
			{
				NGUITools.SetActive (m_Price.transform.FindChild ("Sprite").gameObject, false);
			}
		}

		if (m_Attr != null)
		{
			// A non-empty first attribute writes both attribute labels and sets the description's
			// top anchor offset to -10. Otherwise the offset is 30.
			if (_data.m_Attr != null && _data.m_Attr [0] != string.Empty)
			{
				m_Attr [0].text = _data.m_Attr [0];
				m_Attr [1].text = _data.m_Attr [1];

				if (m_Desc != null)
				{
					m_Desc.topAnchor.Set (0, -10);
				}
			}
			else
			{
				if (m_Desc != null)
				{
					m_Desc.topAnchor.Set (0, 30);
				}
			}
		}
		else
		{
			if (m_Desc != null)
			{
				m_Desc.topAnchor.Set (0, 30);
			}
		}

		if (m_Desc != null)
		{
			if (_data.m_Desc != null && _data.m_Desc != string.Empty)
			{
				m_Desc.text = _data.m_Desc;
				if (m_Desc != null)
				{
					// A non-empty description sets the offset again by the same rule as above.
					if (_data.m_Attr != null && _data.m_Attr [0] != string.Empty)
					{
						m_Desc.topAnchor.Set (0, -10);
					}
					else
					{
						m_Desc.topAnchor.Set (0, 30);
					}
				}
			}
			else
			{
				if (m_Desc != null)
				{
					m_Desc.topAnchor.Set (0, 30);
				}
			}
		}

		// LEFT flips the down background horizontally and the up one both ways. RIGHT leaves down
		// unflipped and flips up vertically, so each up sprite is the vertical mirror of its down
		// sprite.
		if (m_Bg [0] != null)
		{
			switch (_stateLR)
			{
				case ETipStateLR.LEFT:
					m_Bg [0].flip = UIBasicSprite.Flip.Horizontally;

					if (m_Bg [1] != null)
					{
						m_Bg [1].flip = UIBasicSprite.Flip.Both;
					}

					break;
				case ETipStateLR.RIGHT:
					m_Bg [0].flip = UIBasicSprite.Flip.Nothing;

					if (m_Bg [1] != null)
					{
						m_Bg [1].flip = UIBasicSprite.Flip.Vertically;
					}

					break;
			}
		}

		if (m_Icon != null && _data.m_IconData != null && m_Icon.GetComponent<UITreasureBoxItem> () != null)
			m_Icon.GetComponent<UITreasureBoxItem> ().SetItemData (_data.m_IconData);

		// m_Lv defaults to empty, which clears the level label.
		if (m_Level != null && m_Level.GetComponent<UILabel> () != null)
			m_Level.GetComponent<UILabel> ().text = _data.m_Lv;

		// The direction is stored for UpdateTipState.
		e_stateLR = _stateLR;
		e_stateDU = _stateDU;
	}

	/// <summary>
	/// The switch runs at once when StartCoroutine is called from OnStart, and the coroutine ends
	/// after one yield. A later SetItemData therefore changes the flips but not which background is
	/// visible.
	/// </summary>
	IEnumerator UpdateTipState ()
	{
		switch (e_stateDU)
		{
			case ETipStateDU.DOWN:
				if (m_Bg [0] != null)
				{
					NGUITools.SetActive (m_Bg [0].gameObject, true);
				}

				if (m_Bg [1] != null)
				{
					NGUITools.SetActive (m_Bg [1].gameObject, false);
				}
				break;
			case ETipStateDU.UP:
				if (m_Bg [0] != null)
				{
					NGUITools.SetActive (m_Bg [0].gameObject, false);
				}

				if (m_Bg [1] != null)
				{
					NGUITools.SetActive (m_Bg [1].gameObject, true);
				}
				break;
		}

		yield return true;
	}

	public void SetPos (Vector3 _pos)
	{
		// The position is in m_Pos's parent space. Both local and world results are logged.
		m_Pos.transform.localPosition = _pos;

		Debug.Log ("m_Pos.localPosition = " + m_Pos.transform.localPosition);
		Debug.Log ("m_Pos.position = " + m_Pos.transform.position);
	}

	void RunDelegateCallBack ()
	{
		// Invokes the callback stored by OnShow and skips a null one.
		if (callback != null)
		{
			callback ();
		}
	}
}
