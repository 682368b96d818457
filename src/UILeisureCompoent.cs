/*
 * Builds a scrolling list of leisure entries from data. LeisureGrid clones a hidden template child
 * once for each CElementStruct. LeisureItem fills one clone's labels and keeps its data.
 * UILeisureComponent hands the list to the grid and wires the close button. A click on a clone
 * reads back the stored gid and passes it to the grid's m_delegate. Each AddGridItem call destroys
 * the previous clones first, so only the latest list is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeisureGrid : MonoBehaviour 
{
	/// <summary>
	/// Holds only the clones made by AddGridItem, never the template. RemoveAll destroys them and
	/// empties the list.
	/// </summary>
	private List<GameObject> m_clones;

	private GameObject m_gridItem;

	private UIGrid m_Grid;

	public LeisureItem.deleteleisure m_delegate;

	private void Awake()
	{
		m_clones = new List<GameObject>();	
		// The template is found by the path "Grid/Leisure" and hidden, so only clones appear in
		// the grid.
		m_gridItem = transform.Find("Grid/Leisure").gameObject;
		NGUITools.SetActive(m_gridItem,false);
		m_Grid = transform.Find("Grid").GetComponent<UIGrid>();

	}

	/// <summary>
	/// The null checks repeat Awake's lookups, so this still works if Awake has not filled the
	/// fields yet.
	/// </summary>
	public void AddGridItem(List<LeisureItem.CElementStruct> datas)
	{
		// If m_clones is still null, RemoveAll only creates an empty list and does not touch
		// m_Grid.
		RemoveAll();
		if(m_gridItem == null)
		{
			m_gridItem = transform.Find("Grid/Leisure").gameObject;
			// The template stays inactive here too, as in Awake.
			NGUITools.SetActive(m_gridItem,false);
		}

		if(m_Grid == null)
		{
			m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
		}

		foreach(LeisureItem.CElementStruct data in datas)
		{
			// The template is a child of the grid, so a clone is parented to the grid explicitly.
			// It is then reset to the local origin and unit scale, and UIGrid lays it out later.
			GameObject newGo = Instantiate(m_gridItem) as GameObject;
			m_clones.Add(newGo);
			newGo.transform.parent = m_Grid.transform;
			newGo.transform.localPosition = new Vector3(0,0,0);
			newGo.transform.localScale = new Vector3(1,1,1);
			newGo.GetComponent<LeisureItem>().SetLeisureData(data);
			
			// The clone must already carry a UIEventListener. The assignment replaces any onClick
			// handler it had.
			newGo.GetComponent<UIEventListener>().onClick =OnClick;
			// The clone's name is the gid as text, for example gid 12 gives an object named "12".
			newGo.name = data.m_gid.ToString();
			NGUITools.SetActive(newGo, true);
		}
		// repositionNow makes UIGrid re-lay out its active children on its next update, which
		// picks up the newly activated clones.
		m_Grid.keepWithinPanel = true;
		m_Grid.repositionNow = true;

	}
	public void RemoveAll()
	{
		if(m_clones != null)
		{
			foreach(GameObject go in m_clones)
			{
				Destroy(go);
			}
			m_clones.Clear();

			// The grid is repositioned after the destroys so the layout is redone without the
			// removed rows.
			m_Grid.keepWithinPanel = true;
			m_Grid.repositionNow = true;
		}
		else
		{
			m_clones = new List<GameObject>();
		}
		
	}

	public void RefreshGrid()
	{
		m_Grid.keepWithinPanel = true;
		m_Grid.repositionNow = true;
		// Needs a UIScrollView on the same object, and scrolls the list back to its start.
		gameObject.GetComponent<UIScrollView>().ResetPosition();
	}

	void OnClick(GameObject obj)
	{
		// The int gid is turned into text and parsed as uint. A negative gid makes uint.Parse
		// throw.
		m_delegate(uint.Parse(obj.GetComponent<LeisureItem>().GetLeisureData().m_gid.ToString()));
	}
}
public class LeisureItem : MonoBehaviour
{
	public UILabel text_LeisureName;
	public UILabel text_LeisureDemand;
	public UILabel text_LeisureLevel;
	public UITexture m_bg;
	public GameObject m_unlock;
	public GameObject m_title;
	public GameObject m_leisure;
	public GameObject m_bottom;
	public GameObject m_redpoint;
	public List<CElementStruct> list;

	public class CElementStruct
	{
		public CElementStruct(int gid,string _name,string _demand,string _level,bool _show,bool _showredpoint)
		{
			m_gid = gid;
			m_name = _name;
			m_demand = _demand;
			m_level = _level;
			m_show = _show;
			m_showredpoint = _showredpoint;
			m_bComplete = false;
		}

		/// <summary>
		/// The constructor overwrites all of these. m_bComplete always starts false.
		/// </summary>
		public int m_gid = new int();
		public string m_name = string.Empty;
		public string m_demand = string.Empty;
		public string m_level = string.Empty;
		public bool m_show = new bool();
		public bool m_showredpoint = new bool();
		public bool m_bComplete = new bool();
		public UITexture m_Texture;
	};

	CElementStruct m_data;

	public void SetLeisureData(CElementStruct data)
	{
		text_LeisureName.text = data.m_name;
		text_LeisureDemand.text = data.m_demand;
		text_LeisureLevel.text = data.m_level;
		// Writes this item's background texture back into the passed data object, so the caller's
		// list entry refers to the clone's texture.
		data.m_Texture = m_bg;
		NGUITools.SetActive(text_LeisureLevel.gameObject, data.m_show);
		NGUITools.SetActive(m_redpoint, data.m_showredpoint);
		
		// The literal name "null" marks a locked entry. It shows m_unlock, hides the title and
		// bottom, and hides the level label even when m_show is true.
		if(data.m_name == "null")
		{
			NGUITools.SetActive(m_unlock, true);
			NGUITools.SetActive(m_title, false);
			NGUITools.SetActive(text_LeisureLevel.gameObject, false);
			NGUITools.SetActive(m_bottom, false);
		}
		m_data = data;
	}

	public CElementStruct GetLeisureData()
	{
		return m_data;
	}

	public delegate void deleteleisure(uint id);
	public deleteleisure m_deleteleisure;

}

public class UILeisureComponent:MonoBehaviour
{
	public delegate void LeisureDelegate();
	public UIButton btn_Close;
	LeisureDelegate m_pCallBack;
	public LeisureGrid m_grid;
	public UILabel m_title;
	
	/// <summary>
	/// callbackDic["Close"] must hold an EventDelegate.Callback, or the cast throws.
	/// </summary>
	public void Init(Hashtable callbackDic)
	{
		EventDelegate.Add(btn_Close.onClick, (EventDelegate.Callback)(callbackDic["Close"]));
	}

	public void SetVisible(GameObject go,bool _b)
	{
		NGUITools.SetActive(go,_b);
	}

	/// <summary>
	/// Replaces everything the grid shows with this list.
	/// </summary>
	public void setGridList(List<LeisureItem.CElementStruct> list)
	{
		m_grid.AddGridItem(list);	
	}

}
