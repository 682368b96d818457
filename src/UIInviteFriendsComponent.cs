/*
 * Lets the player pick one friend from up to five rows. OnAwake wires each row's click, and OnShow
 * stores the start callback, the button text and the buff names. SetItemData then fills the rows
 * using those names. Clicking a row toggles its highlight and clears every other row, so at most
 * one row is highlighted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIInviteFriendsComponent : UIMaster
{
    public UIButton m_btnStart;
    public UILabel m_btnStr;
    public UIEventTrigger m_mask;

    private List<string> m_list;
    public UIInviteFriendsItem[] m_items = new UIInviteFriendsItem[5];
    private void OnClickItem(GameObject go)
    {
        // The listener sits on a child of the row, so the row component is read from the clicked
        // object's parent.
        UIInviteFriendsItem selitem = go.transform.parent.GetComponent<UIInviteFriendsItem>();
        Debug.Log(go.name);
        if (selitem.IsHighLight())
        {
            selitem.HightLightSel(false);
        }
        else
        {
            selitem.HightLightSel(true);
        }
         for (int i = 0; i < m_items.Length; i++)
         {
             if (selitem != m_items[i])
             {
                 m_items[i].HightLightSel(false);
             }
        }
    }

    /// <summary>
    /// Call after OnShow, which sets m_list; rows past _data.Count are hidden.
    /// </summary>
    public void SetItemData(List<CustomData_ZX.CInviteFriends> _data)
    {
        for (int i = 0; i < m_items.Length; i++)
        {
            if (i < _data.Count)
            {
                m_items[i].SetItemData(_data[i], m_list);
            }
            NGUITools.SetActive(m_items[i].gameObject, (i < _data.Count));
        }
    }

    public void GetSelItemGuid()
    {
        
    }

    protected override void OnAwake() 
     {
         for (int i = 0; i < m_items.Length; i++)
         {
             m_items[i].m_listener.onClick = OnClickItem;
         }
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        // _args[0] is added to the start button's onClick, _args[1] is its text and _args[2] is
        // the buff name list handed to each row.
        EventDelegate.Add(m_btnStart.onClick, (EventDelegate.Callback)_args[0]);
        m_btnStr.text = (string)_args[1];
        m_list = (List<string>)_args[2];
    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnClose(params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
    }
}
