/*
 * Shows one server entry. Awake looks up four child widgets by name, and SetData copies an
 * ItemData's server, state and role name into labels and its head icon id into the sprite name.
 * SetData relies on Awake having run first, since it writes to the widgets Awake stores.
 */
using UnityEngine;

public class UIServerItem : MonoBehaviour
{
    public class ItemData
    {
       public string m_server;
       public string m_state;
       public string m_name;
       public uint m_headIconId;
       public ItemData(string _server, string _state, string _name,uint _headIconId)
       {
            m_server = _server;
            m_state = _state;
            m_name = _name;
            m_headIconId = _headIconId;
       }
    }

    #region self UI
    UILabel m_ServerName;
    UILabel m_State;
    UILabel m_RoleName;
    UISprite m_RoleHead;
    #endregion

    void Awake()
    {
        m_ServerName = transform.Find("ServerName").GetComponent<UILabel>();
        m_State = transform.Find("State").GetComponent<UILabel>();
        m_RoleName = transform.Find("RoleName").GetComponent<UILabel>();
        m_RoleHead = transform.Find("RoleHead").GetComponent<UISprite>();
    }

    public void SetData(ItemData _data)
    {
        m_ServerName.text = _data.m_server;
        m_State.text = _data.m_state;
        m_RoleName.text = _data.m_name;
        // The numeric id becomes the sprite name as plain text, so 12 selects the sprite named
        // "12".
        m_RoleHead.spriteName = string.Empty + _data.m_headIconId;
    }
}
