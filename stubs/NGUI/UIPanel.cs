// Stand-in for NGUI's UIPanel: a clip window (baseClipRegion: centre x, y and size z, w, moved by
// clipOffset) in the panel's own space.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
    public Vector2 clipOffset;

    // Bottom-left, top-left, top-right, bottom-right of the clip window in world space.
    public Vector3[] worldCorners
    {
        get
        {
            float x0 = baseClipRegion.x + clipOffset.x - baseClipRegion.z * 0.5f;
            float y0 = baseClipRegion.y + clipOffset.y - baseClipRegion.w * 0.5f;
            float x1 = x0 + baseClipRegion.z;
            float y1 = y0 + baseClipRegion.w;
            return new Vector3[]
            {
                transform.TransformPoint(new Vector3(x0, y0, 0f)),
                transform.TransformPoint(new Vector3(x0, y1, 0f)),
                transform.TransformPoint(new Vector3(x1, y1, 0f)),
                transform.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }

    // Moves the panel, and its clip window back by as much, so the content slides under a window
    // that stays where it is.
    internal void MoveContent(Vector3 delta)
    {
        transform.localPosition += delta;
        clipOffset -= new Vector2(delta.x, delta.y);
    }
}
