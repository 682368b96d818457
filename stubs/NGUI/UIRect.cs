// Stand-in for NGUI's UIRect: the base of every widget, holding its anchor points.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    // One anchored edge: a fraction of the target's size plus a pixel offset.
    public class AnchorPoint
    {
        public float relative;
        public int absolute;

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.RoundToInt(absolute);
        }
    }

    public AnchorPoint topAnchor = new AnchorPoint { relative = 1f };
}
