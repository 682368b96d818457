using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the game's screens: Unity's Awake, Start, Update and OnDestroy run the On* steps; the
/// game's logic opens a screen with Show, refreshes it with ReShow and hides it with Close.
/// </summary>
public abstract class UIMaster : MonoBehaviour
{
    public delegate void CloseCallback(bool _b);

    protected abstract void OnAwake();
    protected abstract IEnumerator OnStart();
    protected abstract void OnShow(params object[] _args);
    protected abstract void OnReShow();
    protected abstract void OnUpdate();
    protected abstract void OnBeginDestroy();
    protected abstract void OnClose(params object[] _args);

    void Awake()
    {
        OnAwake();
    }

    IEnumerator Start()
    {
        return OnStart();
    }

    void Update()
    {
        OnUpdate();
    }

    void OnDestroy()
    {
        OnBeginDestroy();
    }

    /// <summary>
    /// The screen is made active first, so OnShow runs after Awake on a screen that was hidden.
    /// </summary>
    public void Show(params object[] _args)
    {
        gameObject.SetActive(true);
        OnShow(_args);
    }

    public void ReShow()
    {
        OnReShow();
    }

    public void Close(params object[] _args)
    {
        OnClose(_args);
        gameObject.SetActive(false);
    }
}
