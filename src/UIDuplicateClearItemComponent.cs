/*
 * Fills one clear-result entry with up to ten reward icons, gold, experience and a heading, and
 * reports its height so the list can lay it out.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDuplicateClearItemComponent : MonoBehaviour
{

    private const uint _MAX = 10;
    public UILabel m_label;
    public UIIconComponent[] m_icon = new UIIconComponent[_MAX];
    public UILabel m_exp;
    public UILabel m_gold;
    public GameObject m_item2;

    private void Destroy()
    {
        m_label = null;
        m_icon = null;
    }

    /// <summary>
    /// Height is 415 when the second icon row is shown and 245 otherwise.
    /// </summary>
    public float GetItemHigh()
    {
        if (m_item2.activeSelf)
        {
            return 415;
        }
        return 245f;
    }

    /// <summary>
    /// Slots below _iconData.Count get icon data plus tag and background sprites, and an empty
    /// sprite name hides that sprite. _sptName and _bgName are indexed for every used slot, so they
    /// need at least as many entries as _iconData.
    /// </summary>
    public void SetItemData(List<CustomData_ZX.IconData> _iconData, uint _gold, uint _exp, string _index, List<string> _sptName=null,List<string> _bgName=null)
    {
        for (int i = 0; i < _MAX; i++)
        { 
            
            if (i < _iconData.Count)
            {
                m_icon[i].SetIconData(_iconData[i], string.Empty);
                UISprite childSprite = m_icon[i].transform.Find("tag").GetComponent<UISprite>();
                childSprite.spriteName = _sptName[i];
                NGUITools.SetActive(childSprite.gameObject, _sptName[i] != string.Empty);
                childSprite = m_icon[i].transform.Find("BG").GetComponent<UISprite>();
                childSprite.spriteName = _bgName[i];
                NGUITools.SetActive(childSprite.gameObject, _bgName[i] != string.Empty);
            }
            NGUITools.SetActive(m_icon[i].m_quality.gameObject, i<_iconData.Count);
        }
        // More than five icons, e.g. six, turn on the second row and with it the taller 415
        // height.
        NGUITools.SetActive(m_item2, _iconData.Count>5);
        m_gold.text = _gold.ToString();
        m_exp.text = _exp.ToString();
        m_label.text = _index; 
    }
}
