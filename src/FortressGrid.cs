using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds one clone of the hidden "Grid/BG" template per fortress entry under "Grid".
/// </summary>
public class FortressGrid : MonoBehaviour
{
    private List<GameObject> m_clones;
    private GameObject m_gridItem;
    private UIGrid m_Grid;

    void Awake()
    {
        m_clones = new List<GameObject>();
        // The template stays hidden; only its clones are shown.
        m_gridItem = transform.Find("Grid/BG").gameObject;
        NGUITools.SetActive(m_gridItem, false);
        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    /// <summary>
    /// Replaces the rows of any earlier call; each clone is named by its id.
    /// </summary>
    public void AddGridItem(List<FortressItem.CElementStruct> datas)
    {
        foreach (GameObject go in m_clones)
        {
            Destroy(go);
        }
        m_clones.Clear();

        foreach (FortressItem.CElementStruct data in datas)
        {
            GameObject clone = Instantiate(m_gridItem) as GameObject;
            m_clones.Add(clone);
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0, 0, 0);
            clone.transform.localScale = new Vector3(1, 1, 1);
            clone.GetComponent<FortressItem>().SetData(data);
            clone.name = data.m_guid.ToString();
            NGUITools.SetActive(clone, true);
        }

        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
    }
}
