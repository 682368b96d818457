/*
 * Holds the map's stage icons; the SetItem context-menu command fills m_icons from the children of
 * "Duplicate" named "00", "01" and so on, up to fifteen.
 */
using UnityEngine;


public class UIDuplicateMapItemComponent : MonoBehaviour
{
    public UIWidget m_widget;
    public UIEventListener m_listener;
    public UIDuplicateIcon[] m_icons = new UIDuplicateIcon[15];

    [ContextMenu("SetItem")]
    void SetItem()
    {
        for (int i = 0; i < transform.Find("Duplicate").GetChildCount(); i++)
        {
            m_icons[i] = transform.Find("Duplicate/" + i.ToString("00")).GetComponent<UIDuplicateIcon>();
        }
         
    }
}
