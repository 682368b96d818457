/*
 * Shows the result of an upgrade. ResetData fills two head images, title, before and after names
 * and an unlocked skill label according to EResultType, then hands the attribute change rows to
 * m_AttrChange. The OK button, wired in Awake, calls m_delegateClose, which the owner assigns.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUpgradeRankResult : MonoBehaviour
{
	public enum EResultType
	{
		PartnerLvlUp,
		GodUtensilLvlUp,
		RoleBlessLvlUp,
		BreakLvlUp,
	}

	/// <summary>
	/// Index 0 is the previous state and 1 the current, as m_preName and m_curName read them. Each
	/// array needs two entries.
	/// </summary>
	public class ResultData
	{
		public UIHeadImg.PartnerData[] m_HeadImgData;
		public List<string[]> m_strAtrrChage;

		public string[] m_Name;
		public string m_UnlockSkill;
		public ResultData(UIHeadImg.PartnerData[] _HeadImgData, List<string[]> _strAtrrChage, string[] _Name = null, string _UnlockSkill = null)
		{
			m_HeadImgData = _HeadImgData;
			m_strAtrrChage = _strAtrrChage;
			m_Name = _Name;
			m_UnlockSkill = _UnlockSkill;
		}
	}

	public delegate void delegateClose();

	public UIHeadImg[] m_HeadImg;
	public UIUpRankAtrrGrid m_AttrChange;
	public GameObject m_btnOK;
	public UIRenderQueue m_Effect;

	public UILabel m_TitleUp;
	public UILabel m_preName;
	public UILabel m_curName;
	public UILabel m_unlockSkill;

	public delegateClose m_delegateClose = null;

	void Awake()
	{
		if (m_btnOK != null)
		{
			m_btnOK.GetComponent<UIEventListener>().onClick = OnClose;
		}
	}

	/// <summary>
	/// m_delegateClose is called directly, so it must be assigned before OK is clicked.
	/// </summary>
	void OnClose(GameObject obj)
	{
		m_delegateClose();
	}

	/// <summary>
	/// m_HeadImg needs at least two entries.
	/// </summary>
	public void ResetData(ResultData _data, EResultType _type)
	{
		switch (_type)
		{
			case EResultType.PartnerLvlUp:
				// This case reads _data and two head entries without the null and length checks of
				// the later cases.
				for (int i = 0; i < 2; ++i)
				{
					if (m_HeadImg[i] != null)
						m_HeadImg[i].SetData(_data.m_HeadImgData[i]);
				}

				m_TitleUp.text = LogicHelper.GetUIStringById("GODUP_TITLE");
				break;
			case EResultType.GodUtensilLvlUp:
				for (int i = 0; i < 2; ++i)
				{
					if (m_HeadImg[i] != null)
					{
						m_HeadImg[i].m_PartnerIcon.atlas = UILogicHelper.GetAtlasByName("Atlas_Items");
						m_HeadImg[i].m_PartnerIcon.spriteName = _data.m_HeadImgData[i].m_iconid.ToString();
						if (_data.m_Name != null)
						{
							// Only the text after the first '+' is used. For example, color 4 and
							// name "Blade+3" give "uibox_sqquality04_3", and a name without '+'
							// gives "uibox_sqquality04".
							string[] QualityAndLvlStr = _data.m_Name[i].Split('+');
							if (QualityAndLvlStr.Length > 1)
							{
								m_HeadImg[i].m_PartnerColor.spriteName = "uibox_sqquality0" + _data.m_HeadImgData[i].m_color + "_" + QualityAndLvlStr[1];
							}
							else
							{
								m_HeadImg[i].m_PartnerColor.spriteName = "uibox_sqquality0" + _data.m_HeadImgData[i].m_color;
							}
						}
						// Here the icon, frame and stars are set directly instead of through
						// SetData.
						m_HeadImg[i].m_StarLv.SetStarLvVisible(0);
					}
				}

				m_TitleUp.text = LogicHelper.GetUIStringById("GODUP_TITLE");
				break;
			case EResultType.RoleBlessLvlUp:
				{
					if (_data == null)
						return;
					if (_data.m_HeadImgData.Length < 2)
						return;
					for (int i = 0; i < 2; ++i)
					{
						if (m_HeadImg[i] != null)
							m_HeadImg[i].SetData(_data.m_HeadImgData[i]);
					}

					// The names show only when both labels and m_Name exist. Each name is colored
					// by the quality of its own head.
					if (m_preName != null && m_curName != null && _data.m_Name != null)
					{
						m_preName.text = _data.m_Name[0];
						m_preName.color = UILogicHelper.GetQualityColor(_data.m_HeadImgData[0].m_color, true);
						m_curName.text = _data.m_Name[1];
						m_curName.color = UILogicHelper.GetQualityColor(_data.m_HeadImgData[1].m_color, true);

						NGUITools.SetActive(m_preName.gameObject, true);
						NGUITools.SetActive(m_curName.gameObject, true);
					}

					m_TitleUp.text = LogicHelper.GetUIStringById("GODUP_TITLE");

					// The skill label is shown with text when one is given and hidden otherwise.
					if (_data.m_UnlockSkill != null)
					{
						m_unlockSkill.text = _data.m_UnlockSkill;
						NGUITools.SetActive(m_unlockSkill.gameObject, true);
					}
					else
					{
						NGUITools.SetActive(m_unlockSkill.gameObject, false);
					}
				}
				break;
			// BreakLvlUp and any other value take the RoleBlessLvlUp steps, but with the
			// "BREAKUP_TITLE" string.
			default:
				{
					if (_data == null)
						return;
					if (_data.m_HeadImgData.Length < 2)
						return;
					for (int i = 0; i < 2; ++i)
					{
						if (m_HeadImg[i] != null)
							m_HeadImg[i].SetData(_data.m_HeadImgData[i]);
					}

					if (m_preName != null && m_curName != null && _data.m_Name != null)
					{
						m_preName.text = _data.m_Name[0];
						m_preName.color = UILogicHelper.GetQualityColor(_data.m_HeadImgData[0].m_color, true);
						m_curName.text = _data.m_Name[1];
						m_curName.color = UILogicHelper.GetQualityColor(_data.m_HeadImgData[1].m_color, true);

						NGUITools.SetActive(m_preName.gameObject, true);
						NGUITools.SetActive(m_curName.gameObject, true);
					}

					m_TitleUp.text = LogicHelper.GetUIStringById("BREAKUP_TITLE");

					if (_data.m_UnlockSkill != null)
					{
						m_unlockSkill.text = _data.m_UnlockSkill;
						NGUITools.SetActive(m_unlockSkill.gameObject, true);
					}
					else
					{
						NGUITools.SetActive(m_unlockSkill.gameObject, false);
					}
				}
				break;
		}

		// The early returns above skip this, so no attribute rows are added for incomplete data.
		m_AttrChange.AddGridItem(_data.m_strAtrrChage);
	}

	void Start()
	{
	}

}
