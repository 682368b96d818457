// Stand-ins for NGUI's tweens: TweenPosition and TweenScale (the transform's local position and
// scale), TweenAlpha and TweenColor (the colour of the UIWidget on the same object).
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        comp.FinishIfInstant();
        return comp;
    }

    public void SetStartToCurrentValue()
    {
        from = transform.localPosition;
    }

    /// <summary>
    /// This stub always tweens the local position. NGUI's TweenPosition can also tween the world
    /// position when its worldSpace flag is set.
    /// </summary>
    protected override void Sample(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        comp.FinishIfInstant();
        return comp;
    }

    public void SetStartToCurrentValue()
    {
        from = transform.localScale;
    }

    protected override void Sample(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.SetStartToCurrentValue();
        comp.to = alpha;
        comp.FinishIfInstant();
        return comp;
    }

    public void SetStartToCurrentValue()
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null)
        {
            from = w.color.a;
        }
    }

    /// <summary>
    /// This stub tweens only a UIWidget on the same object and does nothing without one. NGUI's
    /// TweenAlpha also drives other targets, such as a UIPanel's alpha.
    /// </summary>
    protected override void Sample(float factor)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null)
        {
            w.color.a = Mathf.Lerp(from, to, factor);
        }
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = Begin<TweenColor>(go, duration);
        comp.SetStartToCurrentValue();
        comp.to = color;
        comp.FinishIfInstant();
        return comp;
    }

    public void SetStartToCurrentValue()
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null)
        {
            from = w.color;
        }
    }

    protected override void Sample(float factor)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null)
        {
            w.color = Color.Lerp(from, to, factor);
        }
    }
}
