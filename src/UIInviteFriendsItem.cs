/*
 * Fills one friend row with icon, job sprite, name, level and up to three buff lines, and keeps a
 * highlight flag in step with its highlight sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInviteFriendsItem : MonoBehaviour
{
    public UIIconComponent m_icon;
    public UISprite m_job;
    public UILabel m_name;
    public UILabel m_lv;
    public UIEventListener m_listener;//按键

    private readonly string[] _JOBSTR = new string[4] { "ui_role_zs", "ui_role_fs", "ui_role_lr", "ui_role_xd" };

    public UISprite m_highlight;
    
    private bool m_bHighlight;
    
    public UILabel[] m_buff = new UILabel[3];

    private void Start()
    {
    }

    public void SetItemData(CustomData_ZX.CInviteFriends _data,List<string> _str)
    {
        m_icon.SetIconData(_data.m_icon, "Lv.");
        // The job value indexes _JOBSTR directly, so it must be 0 to 3.
        m_job.spriteName = _JOBSTR[(int)_data.m_job];
        m_name.text = _data.m_name.ToString();
        m_lv.text = "Lv." + _data.m_lv.ToString();
        for (int i = 0; i < m_buff.Length; i++)
        {
            if (i < _data.m_buffs.Length)
            {
                // Buff names start at _str[1]: type 2 with num 15 reads _str[3] and shows that
                // name followed by "+15%".
                string buffName = _str[_data.m_buffs[i].m_type+1];
                m_buff[i].text = buffName + "+" + _data.m_buffs[i].m_num.ToString() + "%";
            }
            NGUITools.SetActive(m_buff[i].gameObject, (i < _data.m_buffs.Length));
        }
    }

    public bool IsHighLight()
    {
        return m_bHighlight;
    }

    public void HightLightSel(bool _b) 
    {
        // The flag and the sprite's active state are set together, so IsHighLight matches what is
        // shown.
        m_bHighlight = _b;
        NGUITools.SetActive(m_highlight.gameObject, m_bHighlight);
    }

}
