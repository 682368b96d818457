/*
 * Builds a scrolling grid of material icons from a hidden template. Each AddGridItem call clears
 * the previous clones, creates one per list entry, fills it through UIMaterialIcon and attaches
 * the stored click handler. It then repositions the grid and nudges the scroll view. m_clones owns
 * the clones, and RemoveAll destroys them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMaterialsScroll : MonoBehaviour 
{
    public List<GameObject> m_clones;
    public GameObject m_gridItem;
    public UIGrid m_Grid;

    public UIEventListener.VoidDelegate m_Func;
	// Use this for initialization
	void Awake () 
    {
        // The template stays inactive, and only its clones are shown.
        m_clones = new List<GameObject>();
        NGUITools.SetActive(m_gridItem, false);
	}

    public void AddGridItem(List<UIMaterialIcon.ItemData> _list)
    {
        // The old clones are destroyed and the list cleared before each refill.
        RemoveAll();

        if(null == m_gridItem)
        {
            NGUITools.SetActive(m_gridItem, false);
        }

        uint index = 0;
        foreach(var item in _list)
        {
            GameObject clone = (GameObject)GameObject.Instantiate(m_gridItem);
            m_clones.Add(clone);
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0, 0, 0);
            clone.transform.localScale = new Vector3(1,1,1);

            // The last entry is marked selected and loses its arrow, while every earlier entry
            // shows an arrow. With three items, the first two show arrows and the third is
            // selected.
            if (index == (uint)(_list.Count - 1))
            {
                clone.GetComponent<UIMaterialIcon>().SetItemData(item, true);
                clone.GetComponent<UIMaterialIcon>().SetArrVisible(false);
            }
            else
            {
                clone.GetComponent<UIMaterialIcon>().SetItemData(item, false);
                clone.GetComponent<UIMaterialIcon>().SetArrVisible(true);
            }

            if(null == clone.GetComponent<UIEventListener>())
                clone.AddComponent<UIEventListener>();

            // The handler is read when each clone is created, so SetDelegateFunc must be called
            // before AddGridItem for the clones to respond to clicks.
            if(null != m_Func)
                clone.GetComponent<UIEventListener>().onClick = m_Func;
          
            NGUITools.SetActive(clone, true);
          
            ++index;
        }

        m_Grid.keepWithinPanel = true;
        m_Grid.Reposition();
        m_Grid.repositionNow = true;
        transform.Find("Scroll View").GetComponent<UIScrollView>().Scroll(-1);
        transform.Find("Scroll View").GetComponent<UIScrollView>().Scroll(1);

         
    }

    public void RemoveAll()
    {
        if (null != m_clones)
        {
            foreach(var clone in m_clones)
            {
                // Destroy is deferred to the end of the frame, so the old clones still exist when
                // Reposition runs below.
                GameObject.Destroy(clone);
            }
            m_clones.Clear();
            m_Grid.keepWithinPanel = true;
            m_Grid.Reposition();
            m_Grid.repositionNow = true;
        }
        else
        {
            // A null list is replaced by an empty one so that later Add calls work.
            m_clones = new List<GameObject>();
        }

       

    } 

    public void SetDelegateFunc(UIEventListener.VoidDelegate _func)
    {
        m_Func = _func;
    }
	
	void Start () 
    {
	
	}

	// Update is called once per frame
	void Update () 
    {
	
	}
}
