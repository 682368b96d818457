/*
 * Pop-in animation. The object tweens from m_Start to an overshoot of m_End × (1 + m_SpringRate),
 * then settles back to m_End. Both are taken relative to the localScale captured in Awake.
 * Example: original scale 1 and spring 0.1 go 0 → 1.1 → 1.0. With m_runOnlyOnce, the component
 * disables itself in play mode after the first run, so later activations do not replay it.
 */
using UnityEngine;

public class UIPopScale : MonoBehaviour
{
    public float m_Start;
    public float m_End = 1;
    public float m_SpringRate = 0.1f;
    public float m_duration = 0.2f;
    public float m_EndDuration = 0.2f;
    public bool m_autoRun = true;
    public bool m_runOnlyOnce = true;
    private Vector3 _Scale;

	
	void OnAnimEnd()
	{
        TweenScale.Begin(gameObject, m_EndDuration, m_End * _Scale);
	}
    void Awake()
    {
        // The original scale is captured before any tween changes it, which keeps later runs from
        // compounding.
        _Scale = gameObject.transform.localScale;
    }
    void OnEnable()
    {
        if (m_autoRun)
        {
            ScaleWindow();
            if (m_runOnlyOnce && Application.isPlaying)
            {
                this.enabled = false;
            }
        }
    }
    public void ScaleWindow()
    {
        TweenScale tp = gameObject.GetComponent<TweenScale>();
        if (tp == null)
        {
            tp = gameObject.AddComponent<TweenScale>();
        }
        tp.from = m_Start * _Scale;
        tp.to = m_End*(1+ m_SpringRate) * _Scale;
        tp.duration = m_duration;
        // When the first tween finishes, OnAnimEnd starts the settle tween over m_EndDuration.
        tp.SetOnFinished(new EventDelegate.Callback( OnAnimEnd));
        // Resetting first makes each call start again from m_Start even if a previous pop was
        // still running.
        tp.ResetToBeginning();
        tp.Play(true);

    }
}
