// Stand-in for NGUI's UIRoot: the UI's height in virtual pixels (activeHeight), taken from the
// scaling style and the screen. FixedSizeOfWidth keeps the width at manualHeight units.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        PixelPerfect,
        FixedSize,
        FixedSizeOfWidth,
    }

    public Scaling scalingStyle = Scaling.PixelPerfect;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    public int activeHeight
    {
        get
        {
            if (scalingStyle == Scaling.FixedSize)
            {
                return manualHeight;
            }
            if (scalingStyle == Scaling.FixedSizeOfWidth)
            {
                return Mathf.RoundToInt(manualHeight * (float)Screen.height / Screen.width);
            }
            return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
        }
    }
}
