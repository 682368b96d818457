/*
 * Top of the mission window: Init hooks six buttons to callbacks looked up by key, and the set
 * methods pass each list to its grid. Daily, achievement and main-line rows all go to the one
 * shared MissionGrid, and fortress rows go to FortressGrid.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIMissionComponent : MonoBehaviour
{
    public UIButton m_Close;
    public MissionGrid m_grid;
    public FortressGrid m_forgrid;

    public UIButton btn_Daily;
    public UIButton btn_Primary;
    public UIButton btn_Achieve;
    public UIButton btn_Sociaty;

    public System.Guid guid;
    public GameObject red_Daily;
    public GameObject red_Primary;
    public GameObject red_Achieve;
    public GameObject red_Fortress;

    public GameObject m_Content;
    public GameObject m_Fortress;

    /// <summary>
    /// 当前时间
    /// </summary>
    public UILabel m_CurTime;
    /// <summary>
    /// 当前价格
    /// </summary>
    public UILabel m_CurRefresh;
    /// <summary>
    /// 刷新消费钻石数
    /// </summary>
    public UILabel m_Cost;

    public UIButton btn_Refresh;

    public UILabel m_title;

    public delegate void UIMissionDelegate();

    private UIMissionDelegate m_pCallBack;
    
    
    /// <summary>
    /// 用户操作初始化
    /// </summary>
    public void Init(Hashtable callbackDic)
    {

        // Needs "Close", "Daily", "Primary", "Achieve", "Sociaty" and "Refresh" entries, each an
        // EventDelegate.Callback for the casts.
        EventDelegate.Add(m_Close.onClick, (EventDelegate.Callback)callbackDic["Close"]);

        EventDelegate.Add(btn_Daily.onClick, (EventDelegate.Callback)callbackDic["Daily"]);
        EventDelegate.Add(btn_Primary.onClick, (EventDelegate.Callback)callbackDic["Primary"]);
        EventDelegate.Add(btn_Achieve.onClick, (EventDelegate.Callback)callbackDic["Achieve"]);
        EventDelegate.Add(btn_Sociaty.onClick, (EventDelegate.Callback)callbackDic["Sociaty"]);
        EventDelegate.Add(btn_Refresh.onClick, (EventDelegate.Callback)callbackDic["Refresh"]);
        

    }

    /// <summary>
    /// Does nothing when no grid is assigned; otherwise refills the shared grid with daily rows.
    /// </summary>
    public void setGridList(List<MissionItem.CElementStruct> list)
    {
        if (m_grid == null)
            return;
        m_grid.AddGridItem(list);
    }

    /// <summary>
    /// Achievement rows go to the same grid and replace whatever list it showed.
    /// </summary>
    public void setGridListt(List<Item.CElementStruct> list)
    {
        if (m_grid == null)
            return;
        m_grid.AddGridItemm(list);
    }

    public void SetGridL(List<MainMissItem.CElementStruct> list)
    {
        if (m_grid == null)
            return;

        m_grid.AddGridIt(list);
    }

    /// <summary>
    /// Fortress rows use the separate m_forgrid, with the same null guard.
    /// </summary>
    public void SetForGridList(List<FortressItem.CElementStruct> list)
    {
        if (m_forgrid == null)
            return;

        m_forgrid.AddGridItem(list);
    }

    public void SetVisible(GameObject go, bool _b)
    {
        NGUITools.SetActive(go,_b);
    }

}
