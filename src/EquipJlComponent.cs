/*
 * Holds public NGUI widget references and no logic: labels for description, current and next
 * attribute, level and experience, item icon and quality sprites, parallel per-material label,
 * icon and button arrays, a close button, an experience bar and a background.
 */
using UnityEngine;

public class EquipJlComponent : MonoBehaviour
{
    /* 读表 装备属性描述 */
    public UILabel m_labDesc;
    /* 读表 当前属性 xx +xx */
    public UILabel m_labNowAttr;
    public UILabel m_labNextAttr;
    /* 读表 当前等级 */
    public UILabel m_labNowJLLevel;
    public UILabel m_labNowExpValue;
    public UILabel m_labAddExpValue;
    public UILabel m_labAddAttrEffect;
    public UISprite m_sprItemIcon;
    public UISprite m_sprItemQuslity;

    public UILabel[] m_labMaterialExp;
    ///右侧三个文字显示：【+18经验，材料数量，材料名字】
    public UILabel[] m_labMaterialCount;

    public UISprite[] m_sprMaterialIcon;
    public UISprite[] m_sprMaterialQuality;

    public UIEventListener m_btnClose;
    public UIEventListener[] m_btnMaterials;

    public UIProgressBar m_progressExp;

    public UITexture m_textureBg;

}
