/*
 * Names every direct child by its zero-based index formatted with m_type as a numeric format
 * string, so "00" gives 00, 01 … 10. It runs from the inspector context menu.
 */
using UnityEngine;

public class UIAutoRenameItem : MonoBehaviour {
    public string m_type = "00";
    [ContextMenu("Rename")]
	void Rename()
    {
        int i = 0;
        foreach (Transform t in transform)
        {
            t.name = i.ToString(m_type);
            i++;
        }
        // i ends equal to the number of direct children renamed.
        Debug.Log("Count:" + i);
    }
}
