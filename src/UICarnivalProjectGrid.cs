/*
 * Builds a selectable list from a template child. Awake caches the inactive "Grid/Day" object and
 * the UIGrid, AddGridItem destroys earlier clones and creates one UICarnivalProject clone per
 * element, and SelectActive highlights the clone with a matching guid. m_delegateSe must be set
 * before AddGridItem, because each clone copies the delegate when it is created.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICarnivalProjectGrid : MonoBehaviour {
    public List<GameObject> m_clones;
    GameObject m_gridItem;
    UIGrid m_Grid;
    ///回调函数的申明
    public UICarnivalProject.delegateSelect m_delegateSe;


    void Awake()
    { 
        ///获取左侧控件预设体的引用，创建链表
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("Grid/Day").gameObject;
        NGUITools.SetActive(m_gridItem, false);//m_gridItem是预设体，不激活
        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    public void AddGridItem(List<UICarnivalProject.CElementStruct> datas)
    {
        ///清空已有的克隆
        if (m_clones != null && m_clones.Count > 0)
        {
            for (int i = 0; i < m_clones.Count; i++)
            {
                Destroy(m_clones[i]);
            }

            m_clones.Clear();
        }
        ///获取Grid控件下的Day预设体的引用
        RemoveAll();
        // These lookups cover calls made before Awake has run, when both fields are still null.
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Grid/Day").gameObject;
            // The template stays inactive here too, as in Awake.
            NGUITools.SetActive(m_gridItem, false);
        }

        if (m_Grid == null)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }
        ///实例化预设体，添加入List中，激活
        foreach (UICarnivalProject.CElementStruct info in datas)
        {
            // The copy of the inactive template stays inactive while its delegate and data are
            // set, and is shown only afterwards.
            GameObject obj = Instantiate(m_gridItem) as GameObject;
            m_clones.Add(obj);
            // Setting parent keeps the world transform, so the local position and scale are reset
            // before the grid arranges the clone.
            obj.transform.parent = m_Grid.transform; // 实例化的UI预设体的父节点
			obj.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		    obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
            obj.GetComponent<UICarnivalProject>().m_delegateSelect = m_delegateSe;
            obj.GetComponent<UICarnivalProject>().SetUIData(info); // 把信息赋值进去

            obj.name = info.m_Guid.ToString();///通过guid命名
            NGUITools.SetActive(obj, true); // 激活UI对象
        }
        ///重置位置
        m_Grid.keepWithinPanel = true;
        m_Grid.repositionNow = true;
    }

	public void SelectActive(uint id)
	{
		foreach(GameObject clone in m_clones)
		{
            // Destroyed objects compare equal to null in Unity, so references that RemoveAll
            // leaves in the list are skipped.
            if (clone == null)
            {
                continue;
            }

			UICarnivalProject project = clone.GetComponent<UICarnivalProject>();
			if(project.GetData().m_Guid == id)
			{
				NGUITools.SetActive(project.m_select, true);
				// The selected entry's collider is disabled so it cannot be clicked again; every
				// other entry gets its collider back.
				project.project.collider.enabled = false;
			}
			else
			{
				NGUITools.SetActive(project.m_select, false);
				project.project.collider.enabled = true;
			}
		}
	}
    /// <summary>
    /// Destroys each clone but keeps the references in the list, then asks the grid to reposition;
    /// with a null list it only creates an empty one.
    /// </summary>
    public void RemoveAll()
    { 
        if (m_clones != null)
        {
            foreach (GameObject go in m_clones)
            {
                Destroy(go);
            }
            m_Grid.keepWithinPanel = true;
            m_Grid.repositionNow = true;
        }
        else
        {
            m_clones = new List<GameObject>();
        }

    }

}
