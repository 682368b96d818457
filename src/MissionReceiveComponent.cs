/*
 * Holds a reward confirmation panel's widgets and attaches the caller's "Sure" handler to its
 * confirm button; SetVisible toggles any given object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MissionReceiveComponent : MonoBehaviour
{

    public UIButton m_Sure;

    public UILabel m_MissionName;
    public UILabel[] m_number1;
    public UISprite[] item_icon1;
    public UISprite[] gold_icon1;

    public List<GameObject> m_itemquality = new List<GameObject>(3);
    public List<UISprite> m_itemicon = new List<UISprite>(3);
    public List<UISprite> m_itemflag = new List<UISprite>(3);
    public List<UILabel> m_itemnum = new List<UILabel>(3);

    public delegate void ReceiveDelegate();

    private ReceiveDelegate m_pCallBack;      


    /// <summary>
    /// 用户操作初始化
    /// </summary>
    public void Init(Hashtable callbackDic)
    {

        // The "Sure" entry must be an EventDelegate.Callback, since the cast throws for any other
        // type.
        EventDelegate.Add(m_Sure.onClick, (EventDelegate.Callback)callbackDic["Sure"]);

    }

    public void SetVisible(GameObject go,bool _b)
    {
        NGUITools.SetActive(go,_b);
    }

}
