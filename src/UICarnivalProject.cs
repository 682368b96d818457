/*
 * Shows one selectable list entry: SetUIData writes the name, shows the red point when m_show is
 * true, wires the project object's click to Select and stores the element, and Select reports that
 * element's guid through m_delegateSelect.
 */
using UnityEngine;

public class UICarnivalProject : MonoBehaviour
{
    public class CElementStruct
    {
        public uint m_Guid;
        public string m_Name;
        public bool m_show;
        public string m_icon = string.Empty;
        public string m_text = string.Empty;
        public CElementStruct(uint gid, string _name, bool _show)
        { 
            m_Guid = gid;
            m_Name = _name;
            m_show = _show;
        }
    }
    public UILabel text_proname;
    public GameObject m_select;
    public GameObject m_redpoint;
    public GameObject project;
    public GameObject free;
	public UILabel fivestar;
    private CElementStruct m_data;

    ///左侧控件选中的回调函数
    public delegate void delegateSelect(uint id, uint mark = 1);
    /// <summary>
    /// Called without a null check and with mark left at its default of 1, so it must be assigned
    /// before the entry is clicked.
    /// </summary>
    public delegateSelect m_delegateSelect;

    public void SetUIData(CElementStruct data)
    { 
        text_proname.text = data.m_Name;
        NGUITools.SetActive(m_redpoint, data.m_show);
        project.transform.GetComponent<UIEventListener>().onClick = Select;
        m_data = data;
    }
    public CElementStruct GetData()
    { 
        return m_data;
    }
    private void Select(GameObject obj)
    { 
        m_delegateSelect(m_data.m_Guid);
    }
}
