/*
 * Row widget for one entry of an acquisition list. SetData copies a Data record into its labels
 * and keeps the id and isDup flag, which UIGotProcess reads when the row is clicked.
 */
using UnityEngine;

public class UIGenPathItem : MonoBehaviour
{
	public class Data
    {
        public uint m_id;
        public string m_title;
        public string m_strState;
        public bool m_state;
        public bool m_isDup = true;
        public string m_dupChance = string.Empty;
        public Data(uint _id, string _title, string strState, bool _state)
        {
            m_id = _id;
            m_title = _title;
            m_strState = strState;
            m_state = _state;
        }
    } 

    public UISprite m_dupLinebg;
    public UILabel m_title;
    public uint m_id;
    public UILabel m_state;
    public bool m_isDup = true;
    public void SetData(Data data)
    {
        m_title.text = data.m_title;
        m_id = data.m_id;
        m_isDup = data.m_isDup;
        m_state.text = data.m_strState;
        // m_state picks the enabled or disabled button sprite; the text is shown either way.
        if (data.m_state)
        {
            m_dupLinebg.spriteName = "uibtn5_normal";
        }
        else
        {
            m_dupLinebg.spriteName = "uibtn5_disabled";
        }
        // The dupCount label is optional; rows without that child just skip m_dupChance.
        Transform _trans = this.transform.FindChild("dupCount");
        if (_trans != null)
        {
            _trans.gameObject.GetComponent<UILabel>().text = data.m_dupChance;
        }
        
    }

    public uint GetID()
    {
        return m_id;
    }

	void Start ()
    {

	}
}
