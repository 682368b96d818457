/*
 * Holds public NGUI references, with no logic, for one equipment row: item widget, name, level and
 * attribute labels, a use button, and a check toggle with its sprites.
 */
using UnityEngine;
public class EquipLine : MonoBehaviour
{
    public UIEquipItem m_equipItem;
    public UILabel m_labPartnerName;
    public UILabel m_labEquipName;
    public UILabel m_labQhLvl;
    public UILabel m_labAttr;
    public UILabel m_labBtn;
    //fjBegin
    public UILabel m_labFJQhLvl;
    public UILabel m_labFJJlLvl;
    //fjEnd
    public UIEventListener m_btnUse;

    public UIEventListener m_checked;
    public UISprite m_spchecked;
    public UISprite m_showchecked;

	public UISprite m_equipQiHun;
    public UILabel m_qihunText;
}
