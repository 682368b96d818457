/*
 * Panel driven by UIMaster's lifecycle: when shown, it hooks a caller's callback to its close
 * button, and when closed, it reports back through the close callback.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
public class UIPropertyFontCompoent : UIMaster
{
    public UILabel m_zdl;
    public UILabel m_zdlbuttom;
    public UILabel m_label;
    public UILabel m_zdlSP;

    public UIButton m_close;

    public GameObject[] m_showType;

    protected override void  OnAwake()
    {

    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }
    /// <summary>
    /// _args[0] must be an EventDelegate.Callback; it is added to the close button's onClick, and
    /// nothing is added when m_close is null.
    /// </summary>
    protected override void OnShow(params object[] _args)
    {
        if(m_close!=null)
            EventDelegate.Add(m_close.onClick, (EventDelegate.Callback)_args[0]);
    }
    protected override void OnReShow()
    {
    }
    protected override void OnUpdate()
    {
    }
    /// <summary>
    /// _args[0] must be a UIMaster.CloseCallback, which is invoked with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((UIMaster.CloseCallback)(_args[0]))(false);
    }
    protected override void OnBeginDestroy()
    {
    }

}
