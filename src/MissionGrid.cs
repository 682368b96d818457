/*
 * Fills one pooled set of row objects, cloned from a hidden template under the "Grid" child, with
 * one of three row kinds: daily missions, main-line missions or achievements. Each Add method
 * sizes the pool with Create_item and snapshots every row's local position under its object name.
 * It then walks the data, taking rows in order through Get_item, which wipes old delegates and
 * reward widgets, and fills and renames each row. Any row whose new name is in the snapshot is
 * moved back to that recorded spot. m_lastListIndex remembers the last list shown and picks one of
 * the two m_gg reposition calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class MissionGrid : MonoBehaviour
{
    /// <summary>
    /// Row pool shared by all three list kinds; only Create_item grows it and only RemoveAll
    /// empties it.
    /// </summary>
    private List<GameObject> m_clones;
    /// <summary>
    /// Awake hides this template, and clones copy its active state, so a new row stays hidden until
    /// a fill activates it.
    /// </summary>
    private GameObject m_gridItem;
    private UIGrid m_Grid;

    /// <summary>
    /// Callbacks kept here so each fill can hand them to rows again after Get_item has cleared
    /// them; m_dele and m_delegateMove go only to achievement and main-line rows.
    /// </summary>
    public MissionItem.delegateGoto m_delegateGo;
    public MissionItem.delegateReceive m_delegateRe;
    public MissionItem.delegateReceiveDlg m_delegateReDlg;
    public Item.dele m_dele;
    public MainMissItem.delegateMoveTo m_delegateMove;
    public MissionItem.delegateRole m_delegateRole;

    /// <summary>
    /// Cursor for Get_item; each fill resets it to 0 and advances it once per entry, so row n gets
    /// datas[n].
    /// </summary>
    int m_index;

    /// <summary>
    /// Last list filled: 0 daily, 1 main-line, 2 achievement; the starting -1 sends the first fill
    /// of any list to reposition_2.
    /// </summary>
    private int m_lastListIndex = -1;

    /// <summary>
    /// Object name to local position before the current refill; when names repeat, the last row's
    /// position wins.
    /// </summary>
    private Hashtable recordPositon = new Hashtable();

    public Uigroid_animation m_gg;

    /// <summary>
    /// Awake throws if "Grid/BG" is missing or "Grid" has no Uigroid_animation, since both results
    /// are dereferenced.
    /// </summary>
    void Awake()
    {
        m_clones = new List<GameObject>();
        m_gridItem = transform.Find("Grid/BG").gameObject;

        NGUITools.SetActive(m_gridItem, false);

        m_Grid = transform.Find("Grid").GetComponent<UIGrid>();

        m_gg = transform.Find("Grid").GetComponent<Uigroid_animation>();

        m_gg.m_offset = Uigroid_animation.offset.MISSION;
    }

    /// <summary>
    /// Daily fill. Example: a row named "5" sits at local y -120; if after renaming some row is "5"
    /// (its m_iconid is 4), that row is moved to y -120.
    /// </summary>
    public void AddGridItem(List<MissionItem.CElementStruct> datas)
    {
        if (m_gridItem == null)
        {
            var templateTransform = transform.FindChild("Grid/BG");

            if (templateTransform != null)
            {
                m_gridItem = templateTransform.gameObject;
                NGUITools.SetActive(m_gridItem, true);
            }
        }

        if (m_Grid == null)
        {
            m_Grid = transform.FindChild("Grid").GetComponent<UIGrid>();
        }
        // Surplus rows past datas.Count are hidden but stay in m_clones, so the snapshot and
        // restore loops still cover them.
        Create_item(datas.Count);


        // The snapshot uses the names left by the previous fill, taken before any row is renamed.
        recordPositon.Clear();

        for (int i = 0; i < m_clones.Count; i++)
        {
            if (recordPositon.Contains(m_clones[i].name))
            {
                recordPositon[m_clones[i].name] = m_clones[i].transform.localPosition;
            }
            else
            {
                recordPositon.Add(m_clones[i].name, m_clones[i].transform.localPosition);
            }
        }

        m_index = 0;

        m_index = 0;

        foreach (var data in datas)
        {
            //获取物体
            GameObject clone = Get_item();
            m_index++;

            clone.GetComponent<MissionItem>().m_delegateGoto = m_delegateGo;
            clone.GetComponent<MissionItem>().m_delegateReceive = m_delegateRe;
            clone.GetComponent<MissionItem>().m_delegateReceiveDlg = m_delegateReDlg;
            clone.GetComponent<MissionItem>().m_delegateRole = m_delegateRole;

            // Delegates are set first because SetUIData calls m_delegateRole at once for
            // experience rewards.
            clone.GetComponent<MissionItem>().SetUIData(data);


            // Goto rows are named m_iconid + 1 and claimable rows "1"; with m_guid 11 a goto row
            // keeps its old name and a claimable one becomes "0". Claimed rows are hidden under
            // their old name.
            if (data.m_state == MissionItem.EState.EGoto)
            {
                NGUITools.SetActive(clone, true);

                if (data.m_guid != 11)
                {
                    clone.name = (data.m_iconid + 1) + string.Empty;

                }
            }
            else if (data.m_state == MissionItem.EState.EReceive)
            {
                NGUITools.SetActive(clone, true);

                if (data.m_guid != 11)
                {
                    clone.name = "1";

                }
                else
                {
                    clone.name = "0";
                }
            }
            else if (data.m_state == MissionItem.EState.EReceived)
            {
                NGUITools.SetActive(clone, false);
            }
            else if (data.m_state == MissionItem.EState.ENotShow)
            {
                NGUITools.SetActive(clone, true);
                clone.name = "0";
            }
        }

        m_Grid.keepWithinPanel = true;


        // Restores by name: a row whose current name matches a snapshot entry takes that position,
        // whichever row recorded it.
        for (int j = 0; j < m_clones.Count; j++)
        {
            if (recordPositon.Contains(m_clones[j].transform.name))
            {
                m_clones[j].transform.localPosition = (Vector3)recordPositon[m_clones[j].transform.name];
            }
        }


         // The same list as last time takes reposition_in_prant; a change of list, or the first
         // call, records 0 and takes reposition_2.
         if (m_lastListIndex == 0)
         {
             m_gg.reposition_in_prant();
         }
         else
         {
             m_lastListIndex = 0;

             m_gg.reposition_2();

         }
    }

    //主线任务表（MainMissionTable）
    public void AddGridIt(List<MainMissItem.CElementStruct> datas)
    {
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Grid/BG").gameObject;

            NGUITools.SetActive(m_gridItem, true);
        }

        if (m_Grid == null)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }

        Create_item(datas.Count);



        recordPositon.Clear();

        for (int i = 0; i < m_clones.Count; i++)
        {
            if (recordPositon.Contains(m_clones[i].name))
            {
                recordPositon[m_clones[i].name] = m_clones[i].transform.localPosition;
            }
            else
            {
                recordPositon.Add(m_clones[i].name, m_clones[i].transform.localPosition);
            }
        }


        m_index = 0;

        foreach (var data in datas)
        {

            //获取物体
            GameObject clone = Get_item();
            m_index++;

            // Each reused row is reset to the origin at unit scale; the restore loop below moves
            // it back if its new name was recorded.
            clone.transform.parent = m_Grid.transform;
            clone.transform.localPosition = new Vector3(0, 0, 0);
            clone.transform.localScale = new Vector3(1, 1, 1);

            clone.GetComponent<MainMissItem>().SetData(data);

            // Move-to rows show only the goto button of the MissionItem on the same object and are
            // all named "0", so each takes the position recorded under "0".
            if (data.estate == MainMissItem.EState.EMoveTo)
            {
                clone.GetComponent<MainMissItem>().m_delegateMoveTo = m_delegateMove;
                clone.GetComponent<MissionItem>().btn_goto.gameObject.SetActive(true);
                clone.GetComponent<MissionItem>().btn_receive.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_received.gameObject.SetActive(false);
                clone.name = 0 + string.Empty;

                NGUITools.SetActive(clone, true);
            }
            else if (data.estate == MainMissItem.EState.ESuccessed)
            {
                for (int i = 0; i < 3; i++)
                {
                    clone.GetComponent<MainMissItem>().t_reward[i].text = string.Empty;
                    NGUITools.SetActive(clone.GetComponent<MainMissItem>().goldicon[i].gameObject, false);
                    NGUITools.SetActive(clone.GetComponent<MainMissItem>().itemicon[i].gameObject, false);
                }
                for (int i = 0; i < 2; i++)
                {
                    NGUITools.SetActive(clone.GetComponent<MainMissItem>().m_itemquality[i].gameObject, false);
                    clone.GetComponent<MainMissItem>().m_itemnum[i].text = string.Empty;
                }

                clone.GetComponent<MainMissItem>().m_delegateMoveTo = m_delegateMove;
                clone.GetComponent<MissionItem>().btn_goto.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_receive.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_received.gameObject.SetActive(true);
                clone.name = data.guid + string.Empty;

                NGUITools.SetActive(clone, true);
            }



        }

        m_Grid.keepWithinPanel = true;


        for (int i = 0; i < m_clones.Count; i++)
        {
            if (recordPositon.Contains(m_clones[i].transform.name))
            {
                m_clones[i].transform.localPosition = (Vector3)recordPositon[m_clones[i].transform.name];
            }
        }


         if (m_lastListIndex == 1)
         {
             m_gg.reposition_in_prant();
         }
         else
         {
             m_lastListIndex = 1;

             m_gg.reposition_2();

         }
    }
    //成就任务表（AchievementTable）
    public void AddGridItemm(List<Item.CElementStruct> datas)
    {
        if (m_gridItem == null)
        {
            m_gridItem = transform.Find("Grid/BG").gameObject;

            NGUITools.SetActive(m_gridItem, true);
        }

        if (m_Grid == null)
        {
            m_Grid = transform.Find("Grid").GetComponent<UIGrid>();
        }

        Create_item(datas.Count);


        recordPositon.Clear();

        for (int i = 0; i < m_clones.Count; i++)
        {
            if (recordPositon.Contains(m_clones[i].name))
            {
                recordPositon[m_clones[i].name] = m_clones[i].transform.localPosition;
            }
            else
            {
                recordPositon.Add(m_clones[i].name, m_clones[i].transform.localPosition);
            }
        }


        m_index = 0;

        foreach (var data in datas)
        {

            //获取物体
            GameObject clone = Get_item();
            m_index++;

            clone.GetComponent<Item>().SetUIData(data);

            // ENoReceive rows show no button and are named by m_guid.
            if (data.m_received == Item.EReceive.ENoReceive)
            {
                clone.GetComponent<MissionItem>().btn_goto.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_receive.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_received.gameObject.SetActive(false);
                clone.name = data.m_guid + string.Empty;

                NGUITools.SetActive(clone, true);
            }
            else if (data.m_received == Item.EReceive.EReceived)
            {
                clone.GetComponent<MissionItem>().btn_goto.gameObject.SetActive(false);
                clone.GetComponent<MissionItem>().btn_receive.gameObject.SetActive(true);
                clone.GetComponent<MissionItem>().btn_received.gameObject.SetActive(false);
                clone.GetComponent<Item>().m_delegate = m_dele;
                clone.name = "0" + (data.m_guid / 10);

                NGUITools.SetActive(clone, true);
            }
            else if (data.m_received == Item.EReceive.EUnReceived)
            {
                NGUITools.SetActive(clone, false);
            }
        }

        m_Grid.keepWithinPanel = true;


        for (int i = 0; i < m_clones.Count; i++)
        {
            if (recordPositon.Contains(m_clones[i].transform.name))
            {
                m_clones[i].transform.localPosition = (Vector3)recordPositon[m_clones[i].transform.name];
            }
        }


        // Same pattern as the other two fills, with 2 as this list's marker.
        if (m_lastListIndex == 2)
        {
            m_gg.reposition_in_prant();
        }
        else
        {
            m_lastListIndex = 2;

            m_gg.reposition_2();

        }
    }

    /// <summary>
    /// 排序刷新表
    /// </summary>
    public void RefreshGrid()
    {

    }

    /// <summary>
    /// 移除所有
    /// </summary>
    public void RemoveAll()
    {
        // Destroys every pooled row and starts an empty pool, so the next fill clones every row
        // again; m_lastListIndex is kept.
        if (m_clones != null)
        {
            foreach (GameObject go in m_clones)
            {
                Destroy(go);
            }

            m_Grid.keepWithinPanel = true;

            // repositionNow makes UIGrid lay out its children again on its next update.
            m_Grid.repositionNow = true;
            m_clones = new List<GameObject>();
        }
        else
        {
            m_clones = new List<GameObject>();
        }
    }

    /// <summary>
    /// Clones the template under the grid to reach _count rows, or hides rows from index _count on;
    /// an equal count changes nothing. Example: 5 rows and _count 3 hide rows 3 and 4; _count 7
    /// adds two.
    /// </summary>
    private void Create_item(int _count)
    {
        if (_count > m_clones.Count)
        {
            for (int i = m_clones.Count; i < _count; i++)
            {
                GameObject clone = Instantiate(m_gridItem) as GameObject;
                clone.transform.parent = m_Grid.transform;
                clone.transform.localPosition = new Vector3 (0, 0, 0);
                clone.transform.localScale = new Vector3(1, 1, 1);

                if (!m_clones.Contains(clone))
                    m_clones.Add(clone);
            }
        }
        else if (_count < m_clones.Count)
        {
            for (int i = _count; i < m_clones.Count; i++)
            {
                NGUITools.SetActive(m_clones[i], false);
            }
        }


    }

    /// <summary>
    /// Returns m_clones[m_index] without advancing; callers advance it. It clears the delegates and
    /// reward widgets on MissionItem, Item and MainMissItem alike, so the template must carry all
    /// three, with at least three reward slots and two quality slots where indexed.
    /// </summary>
    private GameObject Get_item()
    {
        var clone = m_clones[m_index];

        clone.GetComponent<MissionItem>().m_delegateGoto = null;
        clone.GetComponent<MissionItem>().m_delegateReceive = null;
        clone.GetComponent<MissionItem>().m_delegateReceiveDlg = null;
        clone.GetComponent<MissionItem>().m_delegateRole = null;
        clone.GetComponent<Item>().m_delegate = null;
        clone.GetComponent<MainMissItem>().m_delegateMoveTo = null;

        clone.GetComponent<MissionItem>().text_schedule.text = string.Empty;

        for (int i = 0; i < 3; i++)
        {
            clone.GetComponent<MissionItem>().m_rewardname[i].text = string.Empty;
            clone.GetComponent<MainMissItem>().t_reward[i].text = string.Empty;
            clone.GetComponent<MissionItem>().m_itemnum[i].text = string.Empty;
            clone.GetComponent<Item>().t_reward[i].text = string.Empty;


            NGUITools.SetActive(clone.GetComponent<MissionItem>().m_itemquality[i], false);
            NGUITools.SetActive(clone.GetComponent<MissionItem>().m_itemIcon[i].gameObject, false);
            NGUITools.SetActive(clone.GetComponent<MissionItem>().m_goldIcon[i].gameObject, false);
            NGUITools.SetActive(clone.GetComponent<Item>().itemicon[i].gameObject, false);
            NGUITools.SetActive(clone.GetComponent<Item>().goldicon[i].gameObject, false);
            NGUITools.SetActive(clone.GetComponent<MainMissItem>().goldicon[i].gameObject, false);
            NGUITools.SetActive(clone.GetComponent<MainMissItem>().itemicon[i].gameObject, false);
        }
        for (int i = 0; i < 2; i++)
        {
            clone.GetComponent<MainMissItem>().m_itemnum[i].text = string.Empty;

            clone.GetComponent<Item>().m_itemnum[i].text = string.Empty;

            NGUITools.SetActive(clone.GetComponent<Item>().m_itemquality[i].gameObject, false);
            NGUITools.SetActive(clone.GetComponent<MainMissItem>().m_itemquality[i].gameObject, false);
        }

        return clone;
    }
}
