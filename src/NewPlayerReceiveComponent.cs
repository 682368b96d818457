/*
 * Same shape as the mission receive panel, with two reward slots: Init wires the "Sure" handler to
 * the confirm button, and SetVisible toggles an object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class NewPlayerReceiveComponent : MonoBehaviour
{

    public UIButton m_Sure;

    public List<GameObject> m_itemframe = new List<GameObject>(2);
    public List<UISprite> m_itemIcon = new List<UISprite>(2);
    public List<UILabel> m_itemNum = new List<UILabel>(2);
    public List<UISprite> m_bgs = new List<UISprite>(2);
    public List<UISprite> m_flags = new List<UISprite>(2);

    public delegate void RewardDelegate();

    private RewardDelegate m_pCallBack;      


    /// <summary>
    /// 用户操作初始化
    /// </summary>
    public void Init(Hashtable callbackDic)
    {

        // The cast requires the "Sure" entry to be an EventDelegate.Callback.
        EventDelegate.Add(m_Sure.onClick, (EventDelegate.Callback)callbackDic["Sure"]);

    }

    public void SetVisible(GameObject go,bool _b)
    {
        NGUITools.SetActive(go,_b);
    }

}
