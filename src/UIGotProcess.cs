/*
 * Scrollable list of acquisition entries. Awake hides the "Duplicate" template row and finds the
 * grid. AddGridItem clears earlier rows and clones the template once per Data, wiring each clone's
 * click to JumpToDuplicate, which passes the row's id and isDup flag to m_delegateJumpToDuplicate.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGotProcess : MonoBehaviour
{
    private List<GameObject> m_clones;
    GameObject m_gridItem;
    private UIGrid m_Grid;
    public List<UIGenPathItem.Data> m_list;
    public delegateJumpToDuplicate m_delegateJumpToDuplicate;
    void Awake()
    {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("Sprite/Scroll View/Grid/Duplicate").gameObject;
        NGUITools.SetActive(m_gridItem, false);
        m_Grid = transform.Find("Sprite/Scroll View/Grid").GetComponent<UIGrid>();
    }
    
    public void AddGridItem(List<UIGenPathItem.Data> _list)
    {
        // RemoveAll runs first, so each call replaces the rows rather than adding to them. m_list
        // keeps a copy, while the loop below reads the argument directly.
        RemoveAll();

        m_list = new List<UIGenPathItem.Data>(_list);
        // The template and grid are looked up again if still unset, which covers calls that arrive
        // before Awake.
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Sprite/Scroll View/Grid/Duplicate").gameObject;
            NGUITools.SetActive(m_gridItem, false);
        }
        if (m_Grid == null)
        {
            m_Grid = transform.Find("Sprite/Scroll View/Grid").GetComponent<UIGrid>();
        }
        foreach (UIGenPathItem.Data _dup in _list)
         {
             GameObject go = (GameObject)Instantiate(m_gridItem);
             m_clones.Add(go);
             go.transform.parent = m_Grid.transform;
             go.transform.localPosition = new Vector3(0, 0, 0);
             go.transform.localScale= new Vector3(1, 1, 1);
             go.GetComponent<UIGenPathItem>().SetData(_dup);

             if (go.GetComponent<UIEventListener>() == null)
             {
                 go.AddComponent<UIEventListener>();
             }

             go.GetComponent<UIEventListener>().onClick = JumpToDuplicate;

             // The id is padded to at least four digits for the object name, so 7 becomes "0007"
             // and 12345 stays "12345".
             go.name = _dup.m_id.ToString("0000");

             NGUITools.SetActive(go, true);
         }

         m_Grid.keepWithinPanel = true;
         m_Grid.Reposition();
         m_Grid.repositionNow = true;
    }

    private void JumpToDuplicate(GameObject obj)
    {
        Debug.Log("OnJumpToDuplicate() --- ID:" + obj.GetComponent<UIGenPathItem>().GetID());
        // Logs and returns when no delegate is set; the id is still read first for the log line.
        if (m_delegateJumpToDuplicate == null)
        {
            Debug.Log("m_delegateJumpToDuplicate is NULL!");
            return;
        }
        m_delegateJumpToDuplicate(obj.GetComponent<UIGenPathItem>().GetID(), obj.GetComponent<UIGenPathItem>().m_isDup);
    }

    public delegate void delegateJumpToDuplicate(uint id,bool isDup = true);
    public void RemoveAll()
    {
        // Before Awake, m_clones is null, so only an empty list is created and the grid is left
        // alone.
        if (m_clones != null)
        {
            foreach (GameObject go in m_clones)
            {
                Destroy(go);
            }
            m_clones.Clear();
            m_Grid.keepWithinPanel = true;
            m_Grid.Reposition();
            m_Grid.repositionNow = true;
        } 
        else
        {
            m_clones = new List<GameObject>();
        }
    }

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
