// Stand-ins for NGUI's UIScrollView (moves the widgets under its UIPanel within the panel's clip
// window) and SpringPanel (slides a panel to a target position over the next frames).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public Movement movement = Movement.Horizontal;
    public float momentumAmount = 35f;
    public Vector3 currentMomentum = Vector3.zero;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    // A wheel step: moves the content by momentumAmount per unit of delta along its axis.
    public void Scroll(float delta)
    {
        UIPanel p = panel;
        if (p == null)
        {
            return;
        }
        if (movement == Movement.Horizontal)
        {
            p.MoveContent(new Vector3(delta * momentumAmount, 0f, 0f));
        }
        else
        {
            p.MoveContent(new Vector3(0f, -delta * momentumAmount, 0f));
        }
        RestrictWithinBounds();
    }

    // 0..1 along each axis: x 0 shows the left end, y 1 the top end, stopping a running spring.
    // No scrollbars are kept.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.enabled = false;
        }
        Place(Mathf.Clamp01(x), Mathf.Clamp01(y));
    }

    public void ResetPosition()
    {
        SetDragAmount(0f, 1f, false);
    }

    internal void RestrictWithinBounds()
    {
        Place(-1f, -1f);
    }

    // Moves the content over the clip window along the movement axes. A negative amount keeps the
    // window where it is, only pulled back inside the content.
    private void Place(float ax, float ay)
    {
        UIPanel p = panel;
        if (p == null)
        {
            return;
        }
        Vector2 min = new Vector2(float.MaxValue, float.MaxValue);
        Vector2 max = new Vector2(float.MinValue, float.MinValue);
        Vector3 ps = transform.lossyScale;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
        {
            Vector3 c = transform.InverseTransformPoint(w.transform.position);
            Vector3 ws = w.transform.lossyScale;
            float hx = w.width * 0.5f * ws.x / ps.x;
            float hy = w.height * 0.5f * ws.y / ps.y;
            min = new Vector2(Mathf.Min(min.x, c.x - hx), Mathf.Min(min.y, c.y - hy));
            max = new Vector2(Mathf.Max(max.x, c.x + hx), Mathf.Max(max.y, c.y + hy));
        }
        if (min.x > max.x)
        {
            return;
        }
        Vector4 r = p.baseClipRegion;
        Vector3 d = Vector3.zero;
        if (movement != Movement.Vertical)
        {
            d.x = Shift(min.x, max.x, r.x + p.clipOffset.x - r.z * 0.5f, r.z, ax, false);
        }
        if (movement != Movement.Horizontal)
        {
            d.y = Shift(min.y, max.y, r.y + p.clipOffset.y - r.w * 0.5f, r.w, ay, true);
        }
        p.MoveContent(d);
    }

    // How far to move the content [min, max] so the window [low, low + size] lies at 'amount' of the
    // room left over it. Content shorter than the window is kept at the window's top (or left) edge.
    private static float Shift(float min, float max, float low, float size, float amount, bool top)
    {
        float room = max - min - size;
        float target;
        if (room <= 0f)
        {
            target = top ? min + room : min;
        }
        else
        {
            target = amount < 0f ? Mathf.Clamp(low, min, min + room) : min + room * amount;
        }
        return low - target;
    }
}

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    // Covers strength * deltaTime of the remaining way each frame, and stops once there.
    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 next = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.deltaTime));
        if (Vector3.Distance(next, target) < 0.01f)
        {
            next = target;
            enabled = false;
        }
        UIPanel p = GetComponent<UIPanel>();
        if (p != null)
        {
            p.MoveContent(next - before);
        }
        else
        {
            transform.localPosition = next;
        }
    }
}
