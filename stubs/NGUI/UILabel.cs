// Stand-in for NGUI's UILabel: a text widget.
using UnityEngine;

public class UILabel : UIWidget
{
    public string text = string.Empty;

    // No glyph layout is kept, so no [url=...] link can be found under a point.
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        return null;
    }
}
