/*
 * Panel whose labels, label arrays and objects are public fields for other code to fill. The panel
 * itself only wires the close button when shown and reports back when closed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UILeadpCompoent : UIMaster 
{
    public UIButton  m_close;
    public UILabel[] m_levels;
    public UILabel[] m_Hplabs;
    public UILabel[] m_aktlabs;
    public UILabel[] m_Addefens;
    public UILabel[] m_APdefens;
    public UILabel[] m_rwareds;
    public GameObject [] m_RoundTheCorner;
    public GG_ItemAutoCenterCompoent m_auto;
    public UILabel m_atktxt;
    public GameObject m_messge;
    public UILabel m_level;
    public UILabel m_levelupreward;
    public UILabel m_openfunction;

    protected override void OnAwake ()
    {
        
    }

    protected override IEnumerator OnStart ()
    {
        yield return true;
    }

    protected override void OnShow (params object[] _args)
    {
        // _args[0] must be an EventDelegate.Callback, or the cast throws. It is added to the close
        // button's onClick list on every show.
        EventDelegate.Add(m_close.onClick,(EventDelegate.Callback)(_args[0]));
    }

    protected override void OnReShow ()
    {
        
    }

    protected override void OnUpdate ()
    {
        
    }

    /// <summary>
    /// Expects _args[0] to be a CloseCallback and calls it with false.
    /// </summary>
    protected override void OnClose (params object[] _args)
    {
        ((CloseCallback)_args[0])(false);
        
    }

    protected override void OnBeginDestroy()
    {

    }
}
