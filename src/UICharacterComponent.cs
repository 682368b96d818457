/*
 * Character view component. OnShow binds three click handlers from its argument array: 0 and 1 to
 * the two head icons and 2 to the level-up sprite, adding a UIEventListener where one is missing.
 * ActiveUpgrade switches the platform's alpha tween on or off, and AdjustLimitHeroTimeInfoUI shows
 * or hides a fixed set of info widgets together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICharacterComponent : UIMaster
{
    public UISprite m_HeadIcon1;
    public UISprite m_HeadIcon2;
    //升级按钮
    public UISprite m_LevelUp;
    public UIEventListener m_Platform;
    //台子上的武将
    public UITexture m_renderTexture;
    //战魂按钮
    public UIEventListener m_btnZhanHun;

    public GameObject m_ChrName;
    public GameObject m_ZDL;
    public UILabel m_ZDLChangeEffect;

    public UICharacterComponent.delegateUpgrade m_delegateUpgrade;

    public UITexture m_textureBg;
    public UITexture m_textureBadgeImg;


    public delegate void delegateUpgrade();

    protected override void OnAwake()
    {
    }

    protected override void OnBeginDestroy()
    {
    }

    /// <summary>
    /// Expects a UIMaster.CloseCallback first and calls it with false.
    /// </summary>
    protected override void OnClose(params object[] _args)
    {
        ((UIMaster.CloseCallback)_args[0])(false);
    }

    protected override void OnReShow()
    {
    }

    protected override void OnShow(params object[] _args)
    {
        //头像图标和动画
        if (this.m_HeadIcon1.gameObject.GetComponent<UIEventListener>() == null)
        {
            // Adding the listener on demand lets the onClick assignment below work even when the
            // sprite was set up without one.
            this.m_HeadIcon1.gameObject.AddComponent<UIEventListener>();
        }
        this.m_HeadIcon1.gameObject.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[0];
        //如果没有这个组件加入组件

        if (this.m_HeadIcon2.gameObject.GetComponent<UIEventListener>() == null)
        {
            this.m_HeadIcon2.gameObject.AddComponent<UIEventListener>();
        }
        this.m_HeadIcon2.gameObject.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[1];
        //升级
        if (this.m_LevelUp.gameObject.GetComponent<UIEventListener>() == null)
        {
            this.m_LevelUp.gameObject.AddComponent<UIEventListener>();
        }
        this.m_LevelUp.gameObject.GetComponent<UIEventListener>().onClick = (UIEventListener.VoidDelegate)_args[2];
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnUpdate()
    { 
    
    }

    public void ActiveUpgrade(bool _b)
    {
        // Requires a TweenAlpha on m_Platform; disabling the tween stops the fade where it is
        // rather than resetting alpha.
        m_Platform.GetComponent<TweenAlpha>().enabled = _b;
    }

    private void OnUpgrade(GameObject obj)
    {
        // OnUpgrade has the click-handler shape. It forwards to m_delegateUpgrade, and only logs
        // when that is unset.
        if (m_delegateUpgrade == null)
        {
            Debug.Log("m_delegateUpgrade is NULL!");
            return;
        }

        m_delegateUpgrade();
    }

    public void AdjustLimitHeroTimeInfoUI(bool state)
    {
        NGUITools.SetActive(m_btnZhanHun.gameObject, state);
        NGUITools.SetActive(m_ZDL, state);
        NGUITools.SetActive(m_ZDLChangeEffect.gameObject, state);
        // FindChild paths are relative to this component's transform. If a path is missing,
        // .gameObject on the null result throws, and the widgets after it are left unchanged.
        NGUITools.SetActive(transform.FindChild("Container/Info/icon").gameObject, state);
        NGUITools.SetActive(transform.FindChild("Container/Info/Level").gameObject, state);
        NGUITools.SetActive(transform.FindChild("Container/badge_left").gameObject, state);
        NGUITools.SetActive(transform.FindChild("Container/badge_right").gameObject, state);
    }
}
