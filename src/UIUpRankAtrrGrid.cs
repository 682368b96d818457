/*
 * Lists attribute changes as rows of before, after and name labels in a scrolling grid. Awake
 * caches the hidden row template grid/property. AddGridItem clears earlier rows through RemoveAll,
 * clones one row per string array, then repositions the grid and scroll view.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUpRankAtrrGrid : MonoBehaviour
{
    private List<GameObject> m_clones;
    private GameObject m_gridItem;
    private UIGrid m_Grid;

    void Awake()
    {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("grid/property").gameObject;
        NGUITools.SetActive(m_gridItem, false);

        m_Grid = transform.Find("grid").GetComponent<UIGrid>();
    }

    /// <summary>
    /// Each array needs at least three entries: index 0 is before, 1 is after and 2 is name. A
    /// UIScrollView must be on this same object.
    /// </summary>
    public void AddGridItem(List<string[]> strs)
    {
        RemoveAll();
        foreach (string[] str in strs)
        {
            if (m_gridItem == null)
            {
                m_gridItem = transform.Find("grid/property").gameObject;
                NGUITools.SetActive(m_gridItem, false);
            }
            if (m_Grid == null)
            {
                m_Grid = transform.Find("grid").GetComponent<UIGrid>();
            }
            GameObject itemClone = Instantiate(m_gridItem) as GameObject;
            m_clones.Add(itemClone);
            itemClone.transform.parent = m_Grid.transform;
            itemClone.transform.localPosition = new Vector3(0, 0, 0);
            itemClone.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);

            itemClone.transform.Find("before").GetComponent<UILabel>().text = str[0];
            itemClone.transform.Find("after").GetComponent<UILabel>().text = str[1];
            itemClone.transform.Find("name").GetComponent<UILabel>().text = str[2];
            // An after value that starts with 0 and has no decimal point, such as "0", hides the
            // to arrow and the after label; "0.5" keeps them.
            if (str[1].StartsWith("0") && !str[1].Contains("."))
            {
                NGUITools.SetActive(itemClone.transform.Find("to").gameObject, false);
                NGUITools.SetActive(itemClone.transform.Find("after").gameObject, false);
            }

            NGUITools.SetActive(itemClone, true);
        }
        m_Grid.keepWithinPanel = true;
        m_Grid.Reposition();
        m_Grid.repositionNow = true;
        GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Destroys earlier rows and clears the list.
    /// </summary>
    public void RemoveAll()
    {
        if (m_clones != null)
        {
            foreach (GameObject oldClone in m_clones)
            {
                Destroy(oldClone);
            }
            m_clones.Clear();
            // Repositioning here lays the grid out without the removed rows even when no new rows
            // follow.
            m_Grid.keepWithinPanel = true;
            m_Grid.Reposition();
        }
        else
        {
            m_clones = new List<GameObject>();
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
