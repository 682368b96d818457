/*
 * Holds public NGUI references without logic: current and next level and attribute labels, cost
 * and result labels, an effect object, an equipment icon, a close button and two action buttons.
 */
using UnityEngine;
public class EquipQh : MonoBehaviour
{
    public UILabel m_labEquipName;
    public UILabel m_labNowLevel;
    public UILabel m_labNowAttr;
    public UILabel m_labNextLevel;
    public UILabel m_labNextAttr;
    public UILabel m_labCostValue;
    public UILabel m_labBaoji;
    public UILabel m_labAddAttr;
    public UILabel m_labAddQhLvl;
    public UILabel m_labQhDesc;
    public GameObject m_objEffect;
    public UIEquipItem m_equipIcon;

    public UIEventListener m_btnClose;
    public UIEventListener m_btnQhOne;
    public UIEventListener m_btnQhFive;
}
