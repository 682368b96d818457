/*
 * A result window for a partner call. On show, it binds the close object's click to a handler the
 * caller passes in. ShowModel fills the name and tip labels, then turns on the tip or the title
 * plus both model effects. Closing passes false to the callback given as the first close argument.
 */
using System.Collections;
using UnityEngine;

public class UIPartnerCallResultComponent : UIMaster
{
    public UITreasureBoxItem.delegateShowModel m_delegateShowModel;
    public GameObject closeModel;
    public UITexture m_model;
    public GameObject m_ModelEffect1;
    public GameObject m_ModelEffect2;
    public UILabel m_NameLabel;
    public GameObject m_title;
    public UILabel m_tips;

    protected override void OnAwake()
    {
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
        // _args[0] must be a UIEventListener.VoidDelegate. Assigning it replaces any click handler
        // set earlier instead of adding another one.
        this.closeModel.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate) _args[0];
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnUpdate()
    {
    }

    public void ShowModel(string _tips, string _name)
    {
        this.m_tips.text = _tips;
        this.m_NameLabel.text = _name;
        // A non-empty tip shows the tip label and an empty one shows the title. Neither branch
        // hides the other element.
        if (_tips != string.Empty)
        {
            NGUITools.SetActive(this.m_tips.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(this.m_title, true);
        }
        NGUITools.SetActive(this.m_ModelEffect1, true);
        NGUITools.SetActive(this.m_ModelEffect2, true);
    }
}
