// Stand-in for NGUI's UITweener: after 'delay' seconds it moves a value from 'from' to 'to' over
// 'duration' seconds, forward or in reverse, advancing with Time.deltaTime in Update. On reaching
// the end it disables itself and runs onFinished, unless its style loops or turns back.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Style style = Style.Once;
    public float duration = 1f;
    public float delay;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float m_factor;
    private float m_direction = 1f;
    private bool m_started;
    private float m_startTime;

    public void Play(bool forward)
    {
        m_direction = forward ? 1f : -1f;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    // Back to the start of the current direction; the delay is waited for again.
    public void ResetToBeginning()
    {
        m_started = false;
        m_factor = m_direction > 0f ? 0f : 1f;
        Sample(m_factor);
    }

    public void SetOnFinished(EventDelegate.Callback callback)
    {
        EventDelegate.Set(onFinished, callback);
    }

    // Gets or adds T on go and enables it to play forward from its start over duration seconds.
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.m_started = false;
        comp.m_factor = 0f;
        comp.m_direction = 1f;
        comp.duration = duration;
        comp.enabled = true;
        return comp;
    }

    // Sets the value at once when there is no time to move.
    protected void FinishIfInstant()
    {
        if (duration <= 0f)
        {
            Sample(1f);
            enabled = false;
        }
    }

    void Update()
    {
        if (!m_started)
        {
            m_started = true;
            m_startTime = Time.time + delay;
        }
        if (Time.time < m_startTime)
        {
            return;
        }
        m_factor += duration > 0f ? m_direction * Time.deltaTime / duration : m_direction;
        bool done = m_direction > 0f ? m_factor >= 1f : m_factor <= 0f;
        m_factor = Mathf.Clamp01(m_factor);
        Sample(m_factor);
        if (done && style == Style.Loop)
        {
            m_factor = 1f - m_factor;
        }
        else if (done && style == Style.PingPong)
        {
            m_direction = -m_direction;
        }
        else if (done)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void Sample(float factor);
}
