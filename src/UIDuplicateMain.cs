/*
 * Shows the stage map window. OnShow sets the title, hooks the close button, and puts a grey
 * shader on the atlas material of the map icons. GetCurPage exposes the map's icons, and
 * SetArrowPos places a marker above one of them.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIDuplicateMain : UIMaster
{
    public UIScrollView m_scrollView;
    public UILabel m_titleLabel;
    public UIDuplicateMapItemComponent m_mapItem;
    public GameObject m_arrow;
    protected override void OnAwake()
    {
        
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        // _args[0] is the title and _args[1] is the callback added to the Frame/btn_Close button's
        // onClick.
        m_titleLabel.text = (string)_args[0];
        EventDelegate.Callback closeCallback = (EventDelegate.Callback)_args[1];
        EventDelegate.Add(transform.Find("Frame/btn_Close").GetComponent<UIButton>().onClick, closeCallback);
        
        // The shader is set on the atlas material of the first icon's sprite, so every widget
        // drawn with that material uses it. If the shader is not found, nothing changes.
        Shader grayShader = Shader.Find("Unlit/_Grey Colored");
        if (grayShader != null)
        {
            if (m_mapItem.m_icons[0].m_button.GetComponent<UISprite>().atlas.spriteMaterial.shader != grayShader)
            { 
                m_mapItem.m_icons[0].m_button.GetComponent<UISprite>().atlas.spriteMaterial.shader = grayShader; 
            }
        }
    }

    protected override void OnReShow()
    {
    }

    protected override void OnUpdate()
    {
    }

    protected override void OnBeginDestroy()
    {
        GC.Collect();
        Debug.Log("Destroy");
    }

    protected override void OnClose(params object[] _args)
    {
        // The close callback is optional here, so a close with no arguments invokes nothing.
        if (_args.Length > 0)
        {
            ((CloseCallback)_args[0])(false);
        }
    }

    public UIDuplicateIcon[] GetCurPage()
    {
        return m_mapItem.m_icons;
    }

    public void SetArrowPos(int _index)
    {
        Transform iconTrans = GetCurPage()[_index].transform;
        if (!m_arrow.activeSelf)
        {
            NGUITools.SetActive(m_arrow, true);
        }
        // The arrow sits one sprite height above the icon; e.g. an icon at (100, 50) with a
        // 40-high arrow gives (100, 90). _index must be a valid index into m_icons.
        Vector3 pos = iconTrans.localPosition + new Vector3(0, m_arrow.GetComponent<UISprite>().height, 0);
        m_arrow.transform.localPosition = pos;
    }
}
