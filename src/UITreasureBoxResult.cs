/*
 * A result window for a box draw that reveals its items one at a time. SetTenItemData binds the
 * data and the owner's callbacks to either the single item or the ten-item slots. On the first
 * OnUpdate, InitData waits 0.2 s, calls m_delegateInitData, and after another 0.2 s sets b_Show.
 * Each time b_Show is seen, Reshow reveals the next item and, for ordinary items, sets b_Show
 * again so the chain continues. ShowButton counts finished items and reveals the OK and retry
 * controls after the last one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITreasureBoxResult : UIMaster
{
    public UIButton m_btnOK;
    public UIButton m_btnRetry;
    public GameObject m_Contains;
    public UITreasureBoxItem.delegateShowModel m_delegateShowModel;
    public delegateInitData m_delegateInitData;
    public GameObject m_iconQiDaoCost;
    public GameObject m_iconZuanShiCost;
    public UILabel m_labDiamoneOneTip;
    public GameObject[] m_qualityEffect;
    public UILabel m_textCost;
    public UILabel m_title;
    public UITreasureBoxItem m_TreasureBoxItem_Only;
    public UITreasureBoxItem[] m_TreasureBoxItems_Ten;
    private int _index;
    private int count;
    private bool b_Show;
    /// <summary>
    /// Starts true so the first OnUpdate launches InitData exactly once.
    /// </summary>
    private bool b_init = true;
    private List<UITreasureBoxItem.TreasureBoxItemData> _ReshowDatas;
    private List<GameObject> m_clones = new List<GameObject>();
    private float m_fShowStarBeginTime = float.MaxValue;

    protected override void OnAwake()
    {
        // Destroys any quality effects AddEffect has recorded.
        if (this.m_clones != null)
        {
            foreach (GameObject clone in this.m_clones)
            {
                UnityEngine.Object.Destroy(clone);
            }
        }
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnClose(params object[] _args)
    {
        ((UIMaster.CloseCallback) _args[0])(false);
    }

    protected override void OnReShow()
    {
    }

    protected override void OnShow(params object[] _args)
    {
        // _args[0] is the OK handler and _args[1] the retry handler, both EventDelegate.Callback.
        EventDelegate.Add(this.m_btnOK.onClick, (EventDelegate.Callback) _args[0]);
        EventDelegate.Add(this.m_btnRetry.onClick, (EventDelegate.Callback) _args[1]);
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnUpdate()
    {
        if (this.b_init)
        {
            this.b_init = false;
            base.StartCoroutine("InitData");
        }
        // _ReshowDatas is read here, so SetTenItemData must have been called by the time b_Show is
        // first set. Once every item has been shown, the flag starts nothing.
        if (this.b_Show)
        {
            this.b_Show = false;
            if (this._index < this._ReshowDatas.Count)
            {
                base.StartCoroutine("Reshow");
            }
        }
    }

    /// <summary>
    /// Gold types show m_iconQiDaoCost and diamond types show m_iconZuanShiCost. Once-draws caption
    /// retry with AGAIN_ONE and ten-draws with AGAIN_TEN. The caption is the button's child named
    /// Label.
    /// </summary>
    public void SetCost(string _costStr, UITreasureBoxComponent.EBoxType _type, string m_strDesc)
    {
        switch (_type)
        {
            case UITreasureBoxComponent.EBoxType.Gold_One:
                NGUITools.SetActive(this.m_iconZuanShiCost, false);
                NGUITools.SetActive(this.m_iconQiDaoCost, true);
                this.m_textCost.text = _costStr;
                this.m_title.text = m_strDesc;
                this.m_btnRetry.transform.Find("Label").gameObject.GetComponent<UILabel>().text = LogicHelper.GetUIStringById("AGAIN_ONE");
                break;

            case UITreasureBoxComponent.EBoxType.Gold_Ten:
                NGUITools.SetActive(this.m_iconZuanShiCost, false);
                NGUITools.SetActive(this.m_iconQiDaoCost, true);
                this.m_textCost.text = _costStr;
                this.m_title.text = m_strDesc;
                this.m_btnRetry.transform.Find("Label").gameObject.GetComponent<UILabel>().text = LogicHelper.GetUIStringById("AGAIN_TEN");
                break;

            case UITreasureBoxComponent.EBoxType.Diamond_One:
                NGUITools.SetActive(this.m_iconZuanShiCost, true);
                NGUITools.SetActive(this.m_iconQiDaoCost, false);
                this.m_textCost.text = _costStr;
                this.m_title.text = m_strDesc;
                this.m_btnRetry.transform.Find("Label").gameObject.GetComponent<UILabel>().text = LogicHelper.GetUIStringById("AGAIN_ONE");
                break;

            case UITreasureBoxComponent.EBoxType.Diamond_Ten:
                NGUITools.SetActive(this.m_iconZuanShiCost, true);
                NGUITools.SetActive(this.m_iconQiDaoCost, false);
                this.m_textCost.text = _costStr;
                this.m_title.text = m_strDesc;
                this.m_btnRetry.transform.Find("Label").gameObject.GetComponent<UILabel>().text = LogicHelper.GetUIStringById("AGAIN_TEN");
                break;

            default:
                Debug.Log("CD BoxType not Found.....type = " + _type);
                break;
        }
    }

    public void SetTenItemData(List<UITreasureBoxItem.TreasureBoxItemData> _datas, UITreasureBoxItem.delegateShowTips m_delegaeShowTips)
    {
        this._ReshowDatas = _datas;
        // More than one entry fills m_TreasureBoxItems_Ten in order, so the list cannot be longer
        // than that array. One entry goes to m_TreasureBoxItem_Only, and an empty list throws at
        // _datas[0].
        if (_datas.Count > 1)
        {
            for (int i = 0; i < _datas.Count; i++)
            {
                this.m_TreasureBoxItems_Ten[i].SetItemData(_datas[i]);
                // The delegate is copied at this moment, so m_delegateShowModel must be set before
                // this call for the items to receive it.
                this.m_TreasureBoxItems_Ten[i].m_delegateShowModel = this.m_delegateShowModel;
                this.m_TreasureBoxItems_Ten[i].m_delegateAddEffect = new UITreasureBoxItem.delegateAddEffect(this.AddEffect);
                this.m_TreasureBoxItems_Ten[i].m_delegateShowButton = new UITreasureBoxItem.delegateShowButton(this.ShowButton);
                this.m_TreasureBoxItems_Ten[i].m_delegateShowTips = m_delegaeShowTips;
            }
        }
        else
        {
            this.m_TreasureBoxItem_Only.SetItemData(_datas[0]);
            this.m_TreasureBoxItem_Only.m_delegateAddEffect = new UITreasureBoxItem.delegateAddEffect(this.AddEffect);
            this.m_TreasureBoxItem_Only.m_delegateShowButton = new UITreasureBoxItem.delegateShowButton(this.ShowButton);
            this.m_TreasureBoxItem_Only.m_delegateShowModel = this.m_delegateShowModel;
            this.m_TreasureBoxItem_Only.m_delegateShowTips = m_delegaeShowTips;
        }
    }

    private IEnumerator InitData()
    {
        // These 0.2 s waits space out opening, data setup and the first reveal.
        yield return new WaitForSeconds(0.2f);
        this.m_delegateInitData();
        base.StartCoroutine("SetShowBool");
    }

    private IEnumerator SetShowBool()
    {
        yield return new WaitForSeconds(0.2f);
        this.b_Show = true;
    }

    private IEnumerator Reshow()
    {
        yield return new WaitForSeconds(0.2f);
        if (this._ReshowDatas.Count > 1)
        {
            NGUITools.SetActive(this.m_TreasureBoxItems_Ten[this._index].gameObject, true);
            this.m_TreasureBoxItems_Ten[this._index].PlayTween(true);
            UITreasureBoxItem.TreasureBoxItemData data = this._ReshowDatas[this._index];
            // Type 4 never sets b_Show, and neither does type 11 with m_num of 7, 18 or 30. The
            // chain therefore pauses on those items until CloseModel sets b_Show again; every
            // other item continues automatically.
            if (data.m_itemtype != 4)
            {
                if (data.m_itemtype == 11)
                {
                    if ((data.m_num != 7) && (data.m_num != 18) && (data.m_num != 30))
                    {
                        this.b_Show = true;
                    }
                }
                else
                {
                    this.b_Show = true;
                }
            }
            // _index moves to the next slot. Once it reaches Count, b_Show is cleared so no
            // further Reshow starts.
            if (this._index < this._ReshowDatas.Count)
            {
                this._index++;
            }
            if (this._index >= this._ReshowDatas.Count)
            {
                this.b_Show = false;
            }
        }
        else
        {
            // The single-item path reveals m_TreasureBoxItem_Only and never continues the chain.
            NGUITools.SetActive(this.m_TreasureBoxItem_Only.gameObject, true);
            this.m_TreasureBoxItem_Only.PlayTween(true);
            this.b_Show = false;
        }
    }

    private void AddEffect(GameObject obj, uint color)
    {
        // Color 3 maps to m_qualityEffect[0], 4 to [1], and so on. ShowModel only passes colors
        // above 2, so the uint subtraction does not wrap. The clone sits at the item's origin with
        // unit scale and is kept for OnAwake to destroy.
        GameObject effect = UnityEngine.Object.Instantiate(this.m_qualityEffect[color - 3]) as GameObject;
        effect.transform.parent = obj.transform;
        effect.transform.localScale = new Vector3(1f, 1f, 1f);
        effect.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.m_clones.Add(effect);
        NGUITools.SetActive(effect, true);
    }

    public void CloseModel()
    {
        // In multi-item results this resumes a chain paused on a model item. Once every item has
        // been shown, _index returns to 0.
        if ((this._ReshowDatas.Count > 1) && (this._index < this._ReshowDatas.Count))
        {
            this.b_Show = true;
        }
        if (this._index >= this._ReshowDatas.Count)
        {
            this._index = 0;
        }
    }

    public void ShowButton()
    {
        // In a multi-item result, each finished tween increments count, and the controls appear
        // only when count reaches the item total. For ten items that is the tenth call, after
        // which count resets. A single-item result shows the controls on its first call.
        if (this._ReshowDatas.Count > 1)
        {
            this.count++;
            if (this.count < this._ReshowDatas.Count)
            {
                return;
            }
        }
        this.count = 0;
        NGUITools.SetActive(this.m_btnOK.gameObject, true);
        NGUITools.SetActive(this.m_btnRetry.gameObject, true);
        NGUITools.SetActive(this.m_labDiamoneOneTip.gameObject, true);
        // Activates the parent of the diamond-cost icon rather than the icon itself, which leaves
        // SetCost's choice of icon unchanged.
        NGUITools.SetActive(this.m_iconZuanShiCost.transform.parent.gameObject, true);
    }

    /// <summary>
    /// Called once by InitData, 0.2 s after the first update.
    /// </summary>
    public delegate void delegateInitData();
}
